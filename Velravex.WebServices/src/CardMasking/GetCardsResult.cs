using System.Text.Json.Serialization;

namespace Velravex.WebServices.CardMasking;

/// <summary>
/// Response listing the user's cards.
/// </summary>
public class GetCardsResult : Response
{
    [JsonPropertyName("cards")]
    public CardInfo[] Cards { get; set; }
}
