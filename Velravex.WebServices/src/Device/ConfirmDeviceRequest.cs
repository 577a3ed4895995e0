/*
 * Request body carrying a single code, serialized under the JSON key "code".
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Device
{
    public class ConfirmDeviceRequest
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }
    }
}
