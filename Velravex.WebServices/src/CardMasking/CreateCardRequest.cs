using System.Text.Json.Serialization;

namespace Velravex.WebServices.CardMasking;

/// <summary>
/// A masked card for one domain and amount.
/// </summary>
public class CreateCardRequest
{
    [JsonPropertyName("domain")]
    public string Domain { get; set; }

    [JsonPropertyName("amount")]
    public decimal Amount { get; set; }
}
