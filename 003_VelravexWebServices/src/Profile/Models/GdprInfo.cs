using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models
{
    /// <summary>
    /// Consent flags are nullable so that unset ones serialize as null.
    /// </summary>
    public class GdprInfo : UpdateInfoBase
    {
        [JsonPropertyName("share_anonymous_statistics")]
        public bool? ShareStatistics { get; set; }
        

        [JsonPropertyName("import_accounts_from_browsers")]
        public bool? ImportAccounts { get; set; }

        [JsonPropertyName("newsletter_enabled")]
        public bool? IsNewsletterEnabled { get; set; }
    }
}
