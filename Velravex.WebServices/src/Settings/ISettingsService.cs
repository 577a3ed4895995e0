/*
 * Declares a Refit HTTP client call that posts a JSON request holding an email address plus Play
 * Store referrer and UTM fields and three App Store fields. It reads back the shared
 * status/message Response. Refit builds the implementation of the interface at runtime from its
 * attributes, so no hand-written client exists here.
 */
using Refit;
using System.Threading;
using System.Threading.Tasks;
using Velravex.WebServices.Settings;

namespace Velravex.WebServices.Settings
{
   /// <summary>
   /// Each property's JSON key comes from its JsonPropertyName attribute, so renaming a C# property
   /// leaves the wire format unchanged, but editing a key string changes what the server receives.
   /// </summary>
   public class MobileLinksRequest
   {
      [System.Text.Json.Serialization.JsonPropertyName("email")]
      public string Email { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("play_store_referrer")]
      public string PlayStoreReferrer { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("play_store_utm_source")]
      public string UtmSource { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("play_store_utm_medium")]
      public string UtmMedium { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("play_store_utm_term")]
      public string UtmTerm { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("play_store_utm_content")]
      public string UtmContent { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("play_store_utm_campaign")]
      public string UtmCampaign { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("app_store_pt")]
      public string StorePt { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("app_store_ct")]
      public string StoreCt { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("app_store_mt")]
      public string StoreMt { get; set; }
   }
}

namespace Velravex.WebServices.Settings
{
   public interface ISettingsService
   {
      /// <summary>
      /// The request object is serialized as the JSON body. By default Refit throws on a
      /// non-success HTTP status, so Response.IsSuccessStatusCode only judges the status field
      /// inside a successful reply.
      /// </summary>
      [Post("/api/v1//settings/email-download-mobile-apps")]
      Task<Response> SendEmailWithMobileDownloadLinks([Body] MobileLinksRequest request, CancellationToken cancellationToken = default);
   }
}
