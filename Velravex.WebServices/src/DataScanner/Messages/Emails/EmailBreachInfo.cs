using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages.Emails;

/// <summary>
/// The breaches that list one address.
/// </summary>
public class EmailBreachInfo : Response
{
    [JsonPropertyName("email")]
    public string Email { get; set; }

    /// <summary>
    /// Catalog ids, as BreachInfo.Id.
    /// </summary>
    [JsonPropertyName("breaches")]
    public int[] Breaches { get; set; }
}
