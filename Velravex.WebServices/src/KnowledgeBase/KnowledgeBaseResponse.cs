/*
 * One page of knowledge base items with a status string; NextSince reads as 0 when next_since is
 * absent.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.KnowledgeBase
{
    public class KnowledgeBaseResponse
    {
        [JsonPropertyName("status")]
        public string Status { get; set; }

        [JsonPropertyName("items")]
        public KnowledgeBaseItem[] Items { get; set; }

        [JsonPropertyName("next_since")]
        public long NextSince { get; set; }
    }
}
