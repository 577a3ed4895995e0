using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.Newsletter
{
    /// <summary>
    /// Refit interface for newsletter consent.
    /// </summary>
    public interface INewsletterService
    {
        /// <summary>
        /// The Application-Type header defaults to "velravex"; other callers pass their own value.
        /// </summary>
        [Patch("/api/v1/newsletter/subscription")]
        Task<Response> UpdateAsync([Body] UpdateNewsletterInfo newsletterInfo, [Header("Application-Type")]string applicationType = "velravex");
    }
}
