using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.KnowledgeBase
{
    /// <summary>
    /// Refit interface for the incremental knowledge base feed.
    /// </summary>
    public interface IKnowledgeBaseService
    {
        /// <summary>
        /// Paged public fetch: by default since 0 and limit 100, with both sent as query
        /// parameters.
        /// Pass the previous response's NextSince as since to fetch the next page.
        /// </summary>
        [Get("/api/v1/public/kb")]
        Task<KnowledgeBaseResponse> GetKnowledgeBaseSinceAsync(long since = 0, int limit = 100, CancellationToken cancellationToken = default);
    }

}
