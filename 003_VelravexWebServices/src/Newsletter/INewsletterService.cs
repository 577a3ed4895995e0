using Refit;
using System.Threading.Tasks;

namespace Velravex.WebServices.Newsletter
{
    /// <summary>
    /// Refit interface for newsletter consent.
    /// </summary>
    public interface INewsletterService
    {
        /// <summary>
        /// The applicationType is sent as a query parameter.
        /// </summary>
        [Patch("/user/newsletter")]
        Task<Response> UpdateAsync(UpdateNewsletterInfo profileInfo, string applicationType);
    }
}
