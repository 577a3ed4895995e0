/*
 * Deserialized set of per-platform flags, with helpers that test whether any mobile platform is
 * present.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Device;

public class Platforms
{
    [JsonPropertyName("andoid")]
    public bool Andoid { get; set; }

    [JsonPropertyName("android")]
    public bool Android { get; set; }

    [JsonPropertyName("swagger")]
    public bool Swagger { get; set; }

    [JsonPropertyName("ios")]
    public bool Ios { get; set; }

    [JsonPropertyName("mac_os")]
    public bool MacOs { get; set; }

    [JsonPropertyName("windows")]
    public bool Windows { get; set; }

    [JsonPropertyName("web")]
    public bool Web { get; set; }


    /// <summary>
    /// True when any of Andoid, Android or Ios is set; Windows, MacOs, Web and Swagger never count
    /// toward it.
    /// </summary>
    public bool HasMobilePlatform() => Andoid || Android || Ios;

    /// <summary>
    /// Plain negation of HasMobilePlatform, so it is true when all three mobile flags are false.
    /// </summary>
    public bool NoMobilePlatform() => !HasMobilePlatform();
}
