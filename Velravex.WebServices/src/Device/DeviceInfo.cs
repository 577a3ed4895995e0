/*
 * Body holding a device's push token, sent under the JSON key push_token.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Device;

public class DeviceInfo
{
    [JsonPropertyName("push_token")]
    public string PushToken { get; set; }
}
