/*
 * Record of one e-mail address with its own id and the user_id it belongs to, returned singly or
 * in arrays by the result types.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking
{
    public class EmailInfo
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }

        [JsonPropertyName("email")]
        public string Email { get; set; }

        [JsonPropertyName("user_id")]
        public string UserId { get; set; }
    }
}
