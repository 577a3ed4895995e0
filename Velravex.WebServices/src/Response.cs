/*
 * Maps a JSON reply's status and message fields, and counts it a success only when the status text
 * is exactly "ok", with case mattering.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices
{
   
   public class Response
   {
      [JsonPropertyName("status")]
      public string Status { get; set; }
      
      [JsonPropertyName("message")]
      public string Message { get; set; }
      
      public bool IsSuccessStatusCode
      {
         get { return Status == "ok"; }
      }
   }
}
