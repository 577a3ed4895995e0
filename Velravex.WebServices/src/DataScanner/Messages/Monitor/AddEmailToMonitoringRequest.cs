using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages.Monitor;

/// <summary>
/// A confirmed address to monitor.
/// </summary>
public class AddEmailToMonitoringRequest
{
    [JsonPropertyName("email")]
    public string Email { get; set; }
}
