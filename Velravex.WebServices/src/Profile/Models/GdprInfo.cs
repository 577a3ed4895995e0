using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models
{
    /// <summary>
    /// Consent flags are nullable so that unset ones serialize as null. The derived payloads are
    /// listed so that one nested in UpdateConsents keeps its own fields.
    /// </summary>
    [JsonDerivedType(typeof(EulaInfo))]
    [JsonDerivedType(typeof(ImportAccountsInfo))]
    [JsonDerivedType(typeof(PrivacyPolicyInfo))]
    [JsonDerivedType(typeof(ShareStatisticsInfo))]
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
