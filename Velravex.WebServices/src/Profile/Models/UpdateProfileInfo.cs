/*
 * Profile patch carrying only the statistics consent as a plain int, which defaults to 0.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models;

public class UpdateProfileInfo : UpdateInfoBase
{
    [JsonPropertyName("consent_share_anonymous_statistics")]
    public int ConsentShareAnonymousStatistics { get; set; }
}
