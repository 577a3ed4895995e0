/*
 * One masked address as the masking endpoints return it: its own id, the generated address, the
 * email_id of the real address it belongs to, an alias and a disabled flag.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.EmailMasking
{
    public class MaskedEmailInfo
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }

        [JsonPropertyName("masked_email")]
        public string MaskedEmail { get; set; }

        [JsonPropertyName("email_id")]
        public string EmailId { get; set; }

        [JsonPropertyName("is_disabled")]
        public bool IsDisabled { get; set; }

        [JsonPropertyName("alias")]
        public string Alias { get; set; }

        /// <summary>
        /// The three delivery counters read as 0 when the server omits them.
        /// </summary>
        [JsonPropertyName("success_cnt")]
        public int SuccessCount { get; set; }

        [JsonPropertyName("fail_cnt")]
        public int FailCount { get; set; }

        [JsonPropertyName("blocked_cnt")]
        public int BlockedCount { get; set; }
    }
}
