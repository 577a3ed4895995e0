/*
 * GDPR payload adding a privacy_policy flag that the constructor sets; the inherited GdprInfo
 * flags stay null.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models;

public class PrivacyPolicyInfo : GdprInfo
{
    public PrivacyPolicyInfo(bool privacyPolicyValue)
    {
        PrivacyPolicy = privacyPolicyValue;
    }

    [JsonPropertyName("privacy_policy")]
    public bool PrivacyPolicy { get; set; }
}
