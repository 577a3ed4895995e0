using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.Settings
{
    /// <summary>
    /// The double slash in the route is kept as written.
    /// </summary>
    public interface ISettingsService
    {
        [Post("/api/v1//settings/email-download-mobile-apps")]
        Task<Response> SendEmailWithMobileDownloadLinks([Body] MobileLinksRequest request, CancellationToken cancellationToken = default);
    }
}
