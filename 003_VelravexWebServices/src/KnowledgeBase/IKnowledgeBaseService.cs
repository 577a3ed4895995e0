using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace Velravex.WebServices.KnowledgeBase
{
    /// <summary>
    /// Refit interface for the incremental knowledge base feed.
    /// </summary>
    public interface IKnowledgeBaseService
    {
        /// <summary>
        /// Pass the previous response's NextSince as since to fetch the next page.
        /// </summary>
        [Get("/knowledge-base")]
        Task<KnowledgeBaseResponse> GetKnowledgeBaseSinceAsync(long since, int limit, CancellationToken cancellationToken);
    }
}
