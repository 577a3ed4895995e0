/*
 * Declares a Refit client for support reports, with request and reply shapes keyed by explicit
 * JSON names. GenerateUploadUrl posts a content type and length and gets back a status and URL.
 * UploadFileData pairs a file name with an upload URL of that kind. ReportData then sends an
 * email, description, type and those file entries through SendReport.
 */
using Refit;
using System.Threading.Tasks;
using Velravex.WebServices.Support;

namespace Velravex.WebServices.Support
{
   public class ReportData
   {
      [System.Text.Json.Serialization.JsonPropertyName("email")]
      public string Email { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("description")]
      public string Description { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("type")]
      public string Type { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("files")]
      public UploadFileData[] Files { get; set; }
   }

   public class UploadFileData
   {
      /// <summary>
      /// The constructor takes the name first and the URL second, while the properties are declared
      /// in the opposite order. Two string arguments swapped at a call site would compile and
      /// silently exchange the values.
      /// </summary>
      public UploadFileData(string name, string url)
      {
         Name = name;
         UploadUrl = url;
      }

      [System.Text.Json.Serialization.JsonPropertyName("upload_url")]
      public string UploadUrl { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("name")]
      public string Name { get; set; }
   }

   public class UploadUrlData
   {
      [System.Text.Json.Serialization.JsonPropertyName("content_type")]
      public string ContentType { get; set; }
      /// <summary>
      /// This is an int, so a length above 2,147,483,647 bytes cannot be expressed.
      /// </summary>
      [System.Text.Json.Serialization.JsonPropertyName("content_length")]
      public int ContentLength { get; set; }
   }

   public class UploadUrlResponse
   {
      [System.Text.Json.Serialization.JsonPropertyName("status")]
      public string Status { get; set; }
      [System.Text.Json.Serialization.JsonPropertyName("url")]
      public string Url { get; set; }
   }
}

namespace Velravex.WebServices.Support
{
   public interface ISupportService
   {
      [Post("/api/v1/support/upload-url")]
      Task<UploadUrlResponse> GenerateUploadUrl([Body] UploadUrlData data);

      /// <summary>
      /// The reply is read into UploadUrlResponse as well, so only its status and url keys are
      /// picked up. Unlike the settings call, neither method here accepts a CancellationToken.
      /// </summary>
      [Post("/api/v1/support/report")]
      Task<UploadUrlResponse> SendReport([Body] ReportData report);
   }
}
