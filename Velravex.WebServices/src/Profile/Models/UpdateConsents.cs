/*
 * Profile patch bundling consent data: a numeric statistics consent, a nested GdprInfo under GDPR,
 * and the consent source.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models
{
    public class UpdateConsents : UpdateInfoBase
    {
        /// <summary>
        /// Nullable, unlike the int in UpdateProfileInfo, so this consent can stay unset.
        /// </summary>
        [JsonPropertyName("consent_share_anonymous_statistics")]
        public int? ConsentShareAnonymousStatistics { get; set; }

        [JsonPropertyName("GDPR")]
        public GdprInfo GdprInfo { get; set; }

        [JsonPropertyName("consent_source")]
        public string ConsentSource { get; set; }
    }
}
