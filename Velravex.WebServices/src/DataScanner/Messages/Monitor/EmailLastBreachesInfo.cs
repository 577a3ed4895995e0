using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages.Monitor;

/// <summary>
/// Breach events of the monitored addresses.
/// </summary>
public class EmailLastBreachesInfo : Response
{
    [JsonPropertyName("breaches")]
    public EmailBreachEvent[] Breaches { get; set; }

    [JsonPropertyName("last_scan_date")]
    public long LastScanDate { get; set; }
}
