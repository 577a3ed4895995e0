using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages;

/// <summary>
/// Breached password hashes that start with the asked prefix.
/// </summary>
public class BreachHashesInfo : Response
{
    [JsonPropertyName("hashes")]
    public string[] Hashes { get; set; }
}
