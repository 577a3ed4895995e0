using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.Payment
{
    /// <summary>
    /// Refit interface for requesting a purchase link.
    /// </summary>
    public interface IPaymentService
    {
        /// <summary>
        /// The deviceId is sent as a query parameter.
        /// </summary>
        [Get("/user/buy")]
        Task<GetBuynowUrlResponse> RequestBuynowUrlAsync(string deviceId);
    }
}
