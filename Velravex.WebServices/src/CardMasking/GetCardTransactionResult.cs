using System.Text.Json.Serialization;

namespace Velravex.WebServices.CardMasking;

/// <summary>
/// Response listing the transactions of one card.
/// </summary>
public class GetCardTransactionResult : Response
{
    [JsonPropertyName("transactions")]
    public CardTransaction[] Transactions { get; set; }
}
