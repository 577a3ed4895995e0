/*
 * Body carrying one replacement email address under the key email.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking
{
    public class UpdateEmailRequest
    {
        [JsonPropertyName("email")]
        public string Email { get; set; }
    }
}
