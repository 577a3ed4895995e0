/*
 * Holds one masked card as sent and received in JSON; JsonPropertyName binds each property to a
 * snake_case key, so renaming a property keeps the wire format.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.CardMasking;

/// <summary>
/// A masked payment card.
/// </summary>
public class CardInfo
{
    [JsonPropertyName("id")]
    public string Id { get; set; }

    [JsonPropertyName("domain")]
    public string Domain { get; set; }

    [JsonPropertyName("amount")]
    public decimal Amount { get; set; }

    [JsonPropertyName("number")]
    public string Number { get; set; }

    [JsonPropertyName("is_closed")]
    public bool IsClosed { get; set; }
}
