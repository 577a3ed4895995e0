using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages;

/// <summary>
/// For each asked hash, the number of breaches that hold it.
/// </summary>
public class BreachesCountResponse : Response
{
    [JsonPropertyName("counts")]
    public Dictionary<string, int> Counts { get; set; }
}
