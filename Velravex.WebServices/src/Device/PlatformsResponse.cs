/*
 * Shared Response extended with the Platforms flags under the JSON key platforms.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Device;

public class PlatformsResponse : Response
{
    [JsonPropertyName("platforms")]
    public Platforms Platforms { get; set; }
}
