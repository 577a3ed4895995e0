/*
 * Describes the request and response bodies of a revision-based secrets sync service. Requests
 * carry the client's current revision under "cur_revision_id", together with encrypted or opaque
 * data strings. Results pair a status string with revision info, such as the new revision number
 * after a push or patch. The bulk types move lists of BulkDataItem both ways, and pulls return
 * ServerSecret arrays. None of the types holds any logic.
 */
using Refit;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Velravex.WebServices.Secrets;

namespace Velravex.WebServices.Secrets
{
   /// <summary>
   /// Used in both bulk requests and bulk responses; ServerId binds to "id" and CommandId to
   /// "cmd_id".
   /// </summary>
   public class BulkDataItem
   {
      [JsonPropertyName("id")]
      public string ServerId { get; set; }
      [JsonPropertyName("data")]
      public string Data { get; set; }
      [JsonPropertyName("cmd_id")]
      public string CommandId { get; set; }
   }

   public class BulkRequestData
   {
      [JsonPropertyName("cur_revision_id")]
      public int CurrentRevisionId { get; set; }
      /// <summary>
      /// Starts empty, so a new request serializes "items" as [] until items are added.
      /// </summary>
      [JsonPropertyName("items")]
      public List<BulkDataItem> Items { get; set; } = new List<BulkDataItem>();
   }

   public class BulkResponse
   {
      [JsonPropertyName("status")]
      public string Status { get; set; }
      [JsonPropertyName("data")]
      public BulkResponseData Data { get; set; }
   }

   public class BulkResponseData
   {
      [JsonPropertyName("cur_revision_id")]
      public int CurrentRevisionId { get; set; }
      /// <summary>
      /// Stays empty when the response omits items, but an explicit JSON null replaces it with
      /// null.
      /// </summary>
      [JsonPropertyName("items")]
      public List<BulkDataItem> Items { get; set; } = new List<BulkDataItem>();
   }

   /// <summary>
   /// Sends only the revision the client holds.
   /// </summary>
   public class CurrentRevisionInfo
   {
      /// <summary>
      /// The property is get-only and set once here. That is enough to serialize it as a request
      /// body.
      /// </summary>
      public CurrentRevisionInfo(int currentRevision)
      {
         CurRevisionId = currentRevision;
      }

      [JsonPropertyName("cur_revision_id")]
      public int CurRevisionId { get; }
   }

   public class DeleteSecretResult
   {
      [JsonPropertyName("status")]
      public string Status { get; set; }
      [JsonPropertyName("item")]
      public RevisionData Item { get; set; }
   }

   public class NewRevisionInfo
   {
      /// <summary>
      /// Has no JSON attribute, so with default options it binds only to a key spelled "Id",
      /// because matching is case-sensitive unless serializer options change this.
      /// </summary>
      public string Id { get; set; }

      /// <summary>
      /// The revision number is read from "revision_id", as in the other revision types here.
      /// </summary>
      [JsonPropertyName("revision_id")]
      public int RevisionNumber { get; set; }
   }

   public class PatchSecretInfo
   {
      /// <summary>
      /// Takes the revision first and the data second. Unlike PushSecretInfo, the properties cannot
      /// change after construction.
      /// </summary>
      public PatchSecretInfo(int curRevisionId, string data)
      {
         CurRevisionId = curRevisionId;
         Data = data;
      }

      [JsonPropertyName("cur_revision_id")]
      public int CurRevisionId { get; }
      [JsonPropertyName("data")]
      public string Data { get; }
   }

   public class PatchSecretResult
   {
      [JsonPropertyName("status")]
      public string Status { get; set; }
      [JsonPropertyName("item")]
      public UpdatedRevisionInfo RevisionInfo { get; set; }
   }

   public class PullSecretsResult
   {
      [JsonPropertyName("status")]
      public string Status { get; set; }
      /// <summary>
      /// Null when the response has no "items" key.
      /// </summary>
      [JsonPropertyName("items")]
      public ServerSecret[] ServerSecrets { get; set; }
   }

   public class PushSecretInfo
   {
      /// <summary>
      /// Same wire shape as PatchSecretInfo, but its properties stay settable after construction.
      /// </summary>
      public PushSecretInfo(int curRevisionId, string data)
      {
         CurRevisionId = curRevisionId;
         Data = data;
      }

      [JsonPropertyName("cur_revision_id")]
      public int CurRevisionId { get; set; }
      [JsonPropertyName("data")]
      public string Data { get; set; }
   }

   public class PushSecretResult
   {
      [JsonPropertyName("status")]
      public string Status { get; set; }
      [JsonPropertyName("item")]
      public NewRevisionInfo RevisionInfo { get; set; }
   }

   public class RevisionData
   {
      [JsonPropertyName("revision_id")]
      public int RevisionNumber { get; set; }
   }

   public class SecretApiResponse
   {
      /// <summary>
      /// Code, Ok, Revision and ServerId carry no JSON attribute, so they bind by their property
      /// names under whatever naming rules the serializer uses.
      /// </summary>
      public int Code { get; set; }
      [JsonPropertyName("status")]
      public string Status { get; set; }
      [JsonPropertyName("message")]
      public string Message { get; set; }
      public bool Ok { get; set; }
      public int Revision { get; set; }
      public string ServerId { get; set; }
   }

   public class ServerSecret
   {
      /// <summary>
      /// Id and Data have no JSON attribute, so they follow the same name-matching rule as
      /// NewRevisionInfo.Id.
      /// </summary>
      public string Id { get; set; }
      public string Data { get; set; }
      [JsonPropertyName("revision_id")]
      public int RevisionNumber { get; set; }
   }

   /// <summary>
   /// Same shape as RevisionData; each holds only "revision_id" for its own result type.
   /// </summary>
   public class UpdatedRevisionInfo
   {
      [JsonPropertyName("revision_id")]
      public int RevisionNumber { get; set; }
   }
}
