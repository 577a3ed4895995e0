using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages.Monitor;

/// <summary>
/// One monitored address found in one breach; the names are those SecretUserBreachInfo uses.
/// </summary>
public class EmailBreachEvent
{
    [JsonPropertyName("monitoring_event_id")]
    public string MonitoringEventId { get; set; }

    [JsonPropertyName("email")]
    public string Email { get; set; }

    [JsonPropertyName("breach_id")]
    public int BreachId { get; set; }

    [JsonPropertyName("breach_date_time")]
    public long BreachDateTime { get; set; }
}
