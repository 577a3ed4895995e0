using System.Text.Json.Serialization;

namespace Velravex.WebServices.CardMasking;

/// <summary>
/// Response that returns the new card.
/// </summary>
public class CreateCardResult : Response
{
    [JsonPropertyName("card")]
    public CardInfo Card { get; set; }
}
