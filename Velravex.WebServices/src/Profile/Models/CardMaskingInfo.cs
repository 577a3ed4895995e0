/*
 * Card masking state nested in UpdateCardMaskingInfoRequest under card_masking: an account id and
 * a count of KYC checks.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models
{
    public partial class CardMaskingInfo
    {
        [JsonPropertyName("account_id")]
        public string AccountId { get; set; }

        [JsonPropertyName("kyc_check_count")]
        public int KycCheckCount { get; set; }
    }
}
