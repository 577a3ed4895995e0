/*
 * Extends the shared Response with two expiry values, expires_at and expires_in, both read as
 * 64-bit integers.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Device;

public class CreateDeviceResponse : Response
{
    [JsonPropertyName("expires_at")]
    public long ExpiresAt { get; set; }

    [JsonPropertyName("expires_in")]
    public long ExpiresIn { get; set; }
}
