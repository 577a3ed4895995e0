/*
 * Profile patch that nests the ClientSettingsInfo defaults under the key client_settings.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models;

public class UpdateDefaultSettingsInfo : UpdateInfoBase
{
    [JsonPropertyName("client_settings")]
    public ClientSettingsInfo ClientSettings { get; set; }
}
