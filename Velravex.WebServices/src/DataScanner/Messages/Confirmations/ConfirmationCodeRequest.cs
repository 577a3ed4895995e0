using System.Text.Json.Serialization;

namespace Velravex.WebServices.DataScanner.Messages.Confirmations;

/// <summary>
/// The code mailed to an address, sent back to confirm it.
/// </summary>
public class ConfirmationCodeRequest
{
    [JsonPropertyName("email")]
    public string Email { get; set; }

    [JsonPropertyName("code")]
    public string Code { get; set; }
}
