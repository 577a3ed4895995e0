/*
 * Body with one email address; IProfileService.HintReminder also sends this type.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking
{
    public class ConnectAccountRequest
    {
        [JsonPropertyName("email")]
        public string Email { get; set; }
    }
}
