using System.Text.Json.Serialization;

namespace Velravex.WebServices.CardMasking;

/// <summary>
/// Response holding a single card.
/// </summary>
public class GetCardInfoResult : Response
{
    [JsonPropertyName("card")]
    public CardInfo Card { get; set; }
}
