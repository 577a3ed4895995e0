/*
 * Declares a Refit client for breach scanning. It looks up catalog entries and per-email breach
 * data, requests and submits confirmation codes, and adds or removes monitored emails. It also
 * polls for breaches since a timestamp and checks hashes by prefix or in batches. Every method
 * sends the caller's identity in the X-User-Identity header and accepts an optional cancellation
 * token.
 */
using System.Threading;
using Velravex.WebServices.DataScanner.Messages;
using Velravex.WebServices.DataScanner.Messages.Catalogs;
using Velravex.WebServices.DataScanner.Messages.Confirmations;
using Velravex.WebServices.DataScanner.Messages.Emails;
using Velravex.WebServices.DataScanner.Messages.Monitor;
using Refit;
using System.Threading.Tasks;

namespace Velravex.WebServices.DataScanner
{
    public interface IDataScanService
    {
        [Get("/api/v1/datascanner/catalogs/{id}")]
        Task<BreachInfo> GetBreachInfoAsync(int id, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        [Get("/api/v1/datascanner/emails/{email}")]
        Task<EmailBreachInfo> GetEmailBreachDataAsync(string email, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        [Get("/api/v1/datascanner/confirmations/{email}")]
        Task<ConfirmationEmailResult> RequestConfirmationEmail(string email, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        [Post("/api/v1/datascanner/confirmations")]
        Task<DefaultResponse> SendConfirmationCode([Body] ConfirmationCodeRequest request, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        [Put("/api/v1/datascanner/monitor")]
        Task<DefaultResponse> AddEmailToMonitoringAsync([Body] AddEmailToMonitoringRequest request, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        [Delete("/api/v1/datascanner/monitor/{hash}")]
        Task<DefaultResponse> RemoveEmailFromMonitoringAsync(string hash, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        /// <summary>
        /// Refit puts updatedAt into the since query value in the route template. The
        /// Accept-version header is v1 unless the caller passes another value.
        /// </summary>
        [Get("/api/v1/datascanner/monitor?since={updatedAt}")]
        Task<EmailLastBreachesInfo> GetEmailBreachesSinceAsync(long updatedAt, [Header("X-User-Identity")] string userIdentity, [Header("Accept-version")] string apiVersion = "v1", CancellationToken cancellationToken = default);

        /// <summary>
        /// Despite the parameter name, the whole CommitScanDateRequest is serialized as the body.
        /// The reply has the same type as GetEmailBreachesSinceAsync.
        /// </summary>
        [Post("/api/v1/datascanner/monitor/commit")]
        Task<EmailLastBreachesInfo> CommitScanDate([Body] CommitScanDateRequest since, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        [Get("/api/v1/datascanner/breaches?since={updatedAt}")]
        Task<SiteBreachesResponse> GetWebsitesBreachesSinceAsync(long updatedAt, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        /// <summary>
        /// Only the hash prefix goes in the path, not a full hash.
        /// </summary>
        [Get("/api/v1/datascanner/breach-hashes/{hashPrefix}")]
        Task<BreachHashesInfo> GetBreachHashesByPrefixAsync(string hashPrefix, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        /// <summary>
        /// CollectionFormat.Multi repeats the query key for each element, so hashes [a, b] become
        /// hashes=a&amp;hashes=b.
        /// </summary>
        [Get("/api/v1//datascanner/breaches-counts")]
        Task<BreachesCountResponse> GetBreachCountAsync([Query(CollectionFormat.Multi)] string[] hashes, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);
    }
}
