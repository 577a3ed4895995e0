/*
 * Describes the JSON shapes of a profile web service, with each property mapped to its wire key by
 * System.Text.Json attributes. GetProfileResponse wraps a Profile, which nests EncryptionKeysInfo,
 * SubscriptionInfo, CardMaskingInfo and ClientSettingsInfo. CreateEphemeralKeyResponse wraps an
 * EphemeralKey and its AssociatedObject array. IsTelemetryEnabled is the only derived value; the
 * other members only hold data. CardMaskingInfo and ClientSettingsInfo are partial, so other
 * declarations can add members.
 */
using System.Text.Json.Serialization;
using Refit;

namespace Velravex.WebServices.Profile.Models
{
   public partial class CardMaskingInfo
   {
      /// <summary>
      /// A missing "enabled" key leaves the flag at false.
      /// </summary>
      [JsonPropertyName("enabled")]
      public bool IsCardMaskingEnabled { get; set; }
   }

   public partial class ClientSettingsInfo
   {
      /// <summary>
      /// These keys are camelCase, unlike the snake_case keys used by the other profile types.
      /// </summary>
      [JsonPropertyName("lastMinor")]
      public string LastMinor { get; set; }
      [JsonPropertyName("lastMessageNumber")]
      public int LastMessageNumber { get; set; }
   }
}

namespace Velravex.WebServices.Profile
{
   /// <summary>
   /// Does not derive from Response, so it carries only the token and no status or message.
   /// </summary>
   public class CCMTokenResponse
   {
      [JsonPropertyName("clientToken")]
      public string ClientToken { get; set; }
   }

   public class GenerateKeyParams
   {
      /// <summary>
      /// Lets the serializer create an instance when deserializing.
      /// </summary>
      public GenerateKeyParams() { }

      /// <summary>
      /// Sets the one property, so serializing an instance sends the given version under the
      /// "api_version" key.
      /// </summary>
      public GenerateKeyParams(string api_version)
      {
         this.api_version = api_version;
      }

      /// <summary>
      /// No JSON attribute, so the property name itself is the key unless serializer options apply
      /// a naming policy.
      /// </summary>
      public string api_version { get; set; }
   }

   public class AssociatedObject
   {
      [JsonPropertyName("id")]
      public string Id { get; set; }
      [JsonPropertyName("type")]
      public string Type { get; set; }
   }

   /// <summary>
   /// Adds the key to the inherited status and message. Success is still read through
   /// IsSuccessStatusCode.
   /// </summary>
   public class CreateEphemeralKeyResponse : Response
   {
      /// <summary>
      /// Stays null when the response has no "key" object.
      /// </summary>
      [JsonPropertyName("key")]
      public EphemeralKey Key { get; set; }
   }

   /// <summary>
   /// Values are held as they arrive. Nothing in this class decrypts or checks them.
   /// </summary>
   public class EncryptionKeysInfo
   {
      [JsonPropertyName("encrypted_master_private_key")]
      public string EncryptedMasterPrivateKey { get; set; }
      [JsonPropertyName("master_public_key")]
      public string MasterPublicKey { get; set; }
      [JsonPropertyName("master_nonce")]
      public string MasterNonce { get; set; }
      [JsonPropertyName("encrypted_mac_secret")]
      public string EncryptedMacSecret { get; set; }
      [JsonPropertyName("mac_nonce")]
      public string MacNonce { get; set; }
      [JsonPropertyName("encrypted_primary_hash")]
      public string EncryptedPrimaryHash { get; set; }
      [JsonPropertyName("primary_hash_nonce")]
      public string PrimaryHashNonce { get; set; }
      [JsonPropertyName("recovery_hash")]
      public string RecoveryHash { get; set; }
      /// <summary>
      /// Both limits are int. A JSON value above int.MaxValue makes deserialization throw a
      /// JsonException rather than truncate.
      /// </summary>
      [JsonPropertyName("kdf_ops_limit")]
      public int KdfOpsLimit { get; set; }
      [JsonPropertyName("kdf_mem_limit")]
      public int KdfMemLimit { get; set; }
      [JsonPropertyName("password")]
      public string Password { get; set; }
   }

   /// <summary>
   /// Stands alone rather than deriving from Response, so its status is a plain string to be read
   /// by the caller.
   /// </summary>
   public class EncryptionLimitsResponse
   {
      [JsonPropertyName("status")]
      public string Status { get; set; }
      [JsonPropertyName("default_kdf_mem_limit")]
      public int DefaultKdfMemLimit { get; set; }
      [JsonPropertyName("default_kdf_ops_limit")]
      public int DefaultKdfOpsLimit { get; set; }
   }

   public class EphemeralKey
   {
      [JsonPropertyName("id")]
      public string Id { get; set; }
      /// <summary>
      /// Created and Expires are int, unlike the long times in Profile and SubscriptionInfo, so a
      /// JSON value above int.MaxValue makes deserialization throw.
      /// </summary>
      [JsonPropertyName("created")]
      public int Created { get; set; }
      [JsonPropertyName("expires")]
      public int Expires { get; set; }
      [JsonPropertyName("livemode")]
      public bool Livemode { get; set; }
      [JsonPropertyName("secret")]
      public string Secret { get; set; }
      /// <summary>
      /// Null when the key is absent and an empty array when the JSON sends [].
      /// </summary>
      [JsonPropertyName("associated_objects")]
      public AssociatedObject[] AssociatedObjects { get; set; }
   }

   public class GetProfileResponse : Response
   {
      [JsonPropertyName("profile")]
      public Profile Profile { get; set; }
   }

   public class PasswordHint
   {
      [JsonPropertyName("hint")]
      public string Hint { get; set; }
   }

   public class Profile
   {
      [JsonPropertyName("id")] public string Id { get; set; }
      /// <summary>
      /// ServerTime is a long, so it holds values wider than the int fields of EphemeralKey.
      /// </summary>
      [JsonPropertyName("server_time")] public long ServerTime { get; set; }

      /// <summary>
      /// The VPN credentials are held as plain strings exactly as received.
      /// </summary>
      [JsonPropertyName("vpn_login")] public string VpnLogin { get; set; }
      [JsonPropertyName("vpn_password")] public string VpnPassword { get; set; }
      [JsonPropertyName("vpn_license_code")] public string VpnLicenseCode { get; set; }
      [JsonPropertyName("vpn_username")] public string VpnUserName { get; set; }
      [JsonPropertyName("vpn_token")] public string VpnToken { get; set; }

      [JsonPropertyName("stripe_customer_id")]
      public string StripeCustomerId { get; set; }

      /// <summary>
      /// Uses the same JSON keys as EncryptionLimitsResponse, so both bind from identical names.
      /// </summary>
      [JsonPropertyName("default_kdf_mem_limit")]

      public int DefaultKdfMemLimit { get; set; }
      [JsonPropertyName("default_kdf_ops_limit")]
      public int DefaultKdfOpsLimit { get; set; }

      /// <summary>
      /// Each nested object below is null when its key is missing from the response.
      /// </summary>
      [JsonPropertyName("encryption_key")]
      public EncryptionKeysInfo EncryptionKey { get; set; }

      /// <summary>
      /// The Models types are named in full because this namespace has no using directive for them.
      /// </summary>
      [JsonPropertyName("card_masking")]
      public Velravex.WebServices.Profile.Models.CardMaskingInfo CardMasking { get; set; }

      [JsonPropertyName("proxy_server")]
      public string ProxyServer { get; set; }

      [JsonPropertyName("proxy_user")]
      public string ProxyUser { get; set; }

      [JsonPropertyName("proxy_password")]
      public string ProxyPassword { get; set; }

      [JsonPropertyName("subscription")]
      public SubscriptionInfo Subscription { get; set; }

      [JsonPropertyName("partner")]
      public string Partner { get; set; }

      /// <summary>
      /// Kept as the raw int from the server; IsTelemetryEnabled reads it.
      /// </summary>
      [JsonPropertyName("consent_share_anonymous_statistics")]
      public int ConsentShareAnonymousStatistics { get; set; }

      /// <summary>
      /// Only exactly 1 enables telemetry. A missing field leaves 0, and 0 or any other value reads
      /// as disabled. It is ignored, so it is never written back.
      /// </summary>
      [JsonIgnore]
      public bool IsTelemetryEnabled
      {
         get { return ConsentShareAnonymousStatistics == 1; }
      }

      [JsonPropertyName("client_settings")]
      public Velravex.WebServices.Profile.Models.ClientSettingsInfo ClientSettings { get; set; }

      /// <summary>
      /// Only says whether a hint exists; the hint text itself is carried by PasswordHint.
      /// </summary>
      [JsonPropertyName("is_hint_set")]
      public bool IsHintSet { get; set; }
   }

   /// <summary>
   /// Adds the saved key's id to the inherited status and message.
   /// </summary>
   public class SaveEncryptionKeysResponse : Response
   {
      [JsonPropertyName("id")]
      public string Id { get; set; }
   }

   public class SubscriptionInfo
   {
      [JsonPropertyName("id")]
      public string Id { get; set; }
      [JsonPropertyName("type")]
      public string Type { get; set; }
      /// <summary>
      /// ExpiresAt and TerminatedAt are longs; IsExpired and IsTerminated arrive as separate flags
      /// and are not computed from these times here.
      /// </summary>
      [JsonPropertyName("expires_at")]
      public long ExpiresAt { get; set; }
      [JsonPropertyName("terminated_at")]
      public long TerminatedAt { get; set; }
      [JsonPropertyName("is_expired")]
      public bool IsExpired { get; set; }
      [JsonPropertyName("is_terminated")]
      public bool IsTerminated { get; set; }
      [JsonPropertyName("cancel_at_period_end")]
      public bool CancelAtPeriodEnd { get; set; }
      [JsonPropertyName("nickname")]
      public string Nickname { get; set; }
      [JsonPropertyName("provider")]
      public string Provider { get; set; }
   }
}
