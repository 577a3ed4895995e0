using System.Text.Json.Serialization;

namespace Velravex.WebServices.CardMasking;

/// <summary>
/// A charge made on a masked card.
/// </summary>
public class CardTransaction
{
    [JsonPropertyName("id")]
    public string Id { get; set; }

    [JsonPropertyName("amount")]
    public decimal Amount { get; set; }

    [JsonPropertyName("merchant")]
    public string Merchant { get; set; }

    [JsonPropertyName("created_at")]
    public long CreatedAt { get; set; }
}
