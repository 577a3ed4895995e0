/*
 * PATCH body for UpdateMaskedEmailAsync; IsDisabled is a plain bool, so leaving it unset sends
 * false.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking
{
    public class UpdateMaskedEmailRequest
    {
        [JsonPropertyName("email_id")]
        public string EmailId { get; set; }

        [JsonPropertyName("is_disabled")]
        public bool IsDisabled { get; set; }
    }
}
