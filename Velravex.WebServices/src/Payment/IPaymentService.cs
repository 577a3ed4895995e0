/*
 * Refit client asking the server for a purchase URL; deviceId fills the device_id value in the
 * route's query string.
 */
using Refit;
using System.Threading.Tasks;

namespace Velravex.WebServices.Payment
{
    public interface IPaymentService
    {
        [Post("/api/v1/payment/buynowurl?device_id={deviceId}")]
        Task<GetBuynowUrlResponse> RequestBuynowUrlAsync(string deviceId = "");
    }
}
