/*
 * GDPR payload carrying the EULA flag, set through the constructor; the inherited nullable flags
 * stay null.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models;

public class EulaInfo : GdprInfo
{
    public EulaInfo(bool eulaValue)
    {
        Eula = eulaValue;
    }

    [JsonPropertyName("EULA")]
    public bool Eula { get; set; }
}
