/*
 * Body for GenerateMaskAsync: the real address's email_id plus an alias for the new masked
 * address.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking
{
    public class CreateMaskedEmailRequest
    {
        [JsonPropertyName("email_id")]
        public string EmailId { get; set; }

        [JsonPropertyName("alias")]
        public string Alias { get; set; }
    }
}
