/*
 * Default client feature toggles, sent either directly as an UpdateInfoBase body or nested in
 * UpdateDefaultSettingsInfo under client_settings. Each of the seven flags is a plain bool with no
 * unset state, so any flag the caller leaves alone holds false when the object is serialized.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models;

public partial class ClientSettingsInfo : UpdateInfoBase
{
    [JsonPropertyName("is_masked_card_enabled_default")]
    public bool IsCardMaskingEnabledDefault { get; set; }

    [JsonPropertyName("is_mask_account_enabled_default")]
    public bool IsMaskAccountEnabledDefault { get; set; }

    [JsonPropertyName("is_auto_fill_enabled_default")]
    public bool IsAutoFillEnabledDefault { get; set; }

    [JsonPropertyName("is_secure_connection_enabled_default")]
    public bool IsSecureConnectionEnabledDefault { get; set; }

    [JsonPropertyName("is_block_trackers_enabled_default")]
    public bool IsBlockTrackersEnabledDefault { get; set; }

    [JsonPropertyName("is_floating_button_enabled_default")]
    public bool IsFloatingButtonEnabledDefault { get; set; }

    [JsonPropertyName("is_antitracking_page_enabled_default")]
    public bool IsAntitrackingPageEnabledDefault { get; set; }
}
