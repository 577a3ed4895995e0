/*
 * Declares a Refit client for syncing secrets. It pulls changes since a given value, and pushes,
 * updates or deletes secrets either one at a time or in bulk.
 */
using Refit;
using System.Threading.Tasks;

namespace Velravex.WebServices.Secrets
{
    public interface ISyncEndpoint
    {
        [Get("/api/v1/secrets")]
        Task<PullSecretsResult> PullSecretsAsync([Query("since")] int since);

        [Post("/api/v1/secrets")]
        Task<PushSecretResult> PushSecretAsync([Body]PushSecretInfo secret);

        /// <summary>
        /// A CurrentRevisionInfo body is sent along with the DELETE request.
        /// </summary>
        [Delete("/api/v1/secrets/{secretId}")]
        Task<DeleteSecretResult> DeleteSecretAsync(string secretId, [Body]CurrentRevisionInfo info);

        [Patch("/api/v1/secrets/{secretId}")]
        Task<PatchSecretResult> UpdateSecretAsync(string secretId, [Body]PatchSecretInfo secret);

        #region bulk methods
        /// <summary>
        /// The bulk calls reuse the single-item routes. The fixed X-Mode: bulk header, which Refit
        /// adds to each request, marks them apart from the single-item calls on the same route.
        /// </summary>
        [Headers("X-Mode: bulk")]
        [Post("/api/v1/secrets")]
        Task<BulkResponse> BulkPushSecrets([Body]BulkRequestData data);

        [Headers("X-Mode: bulk")]
        [Patch("/api/v1/secrets")]
        Task<BulkResponse> BulkUpdateSecrets([Body]BulkRequestData data);

        [Headers("X-Mode: bulk")]
        [Delete("/api/v1/secrets")]
        Task<BulkResponse> BulkDeleteSecrets([Body]BulkRequestData data);
        #endregion
    }
}
