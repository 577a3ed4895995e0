using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages.Catalogs;

/// <summary>
/// Domains of the breaches dated after the asked time.
/// </summary>
public class SiteBreachesResponse : Response
{
    [JsonPropertyName("domains")]
    public string[] Domains { get; set; }
}
