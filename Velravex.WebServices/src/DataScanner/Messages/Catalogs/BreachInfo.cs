using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages.Catalogs;

/// <summary>
/// One breach of the catalog.
/// </summary>
public class BreachInfo : Response
{
    [JsonPropertyName("id")]
    public int Id { get; set; }

    [JsonPropertyName("title")]
    public string Title { get; set; }

    [JsonPropertyName("domain")]
    public string Domain { get; set; }

    /// <summary>
    /// Unix seconds.
    /// </summary>
    [JsonPropertyName("breach_date")]
    public long BreachDate { get; set; }
}
