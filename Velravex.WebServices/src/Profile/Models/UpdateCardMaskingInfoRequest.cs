/*
 * Profile patch body wrapping CardMaskingInfo under card_masking, sent through
 * IProfileService.UpdateAsync.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models
{
    public class UpdateCardMaskingInfoRequest : UpdateInfoBase
    {
        [JsonPropertyName("card_masking")]
        public CardMaskingInfo CardMaskingInfo { get; set; }
    }
}
