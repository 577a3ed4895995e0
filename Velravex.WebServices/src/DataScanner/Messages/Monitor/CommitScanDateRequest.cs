using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages.Monitor;

/// <summary>
/// The scan date to store as the last one.
/// </summary>
public class CommitScanDateRequest
{
    [JsonPropertyName("since")]
    public long Since { get; set; }
}
