/*
 * Declares a Refit client that activates a promo code passed in the URL path.
 */
using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.Promocodes
{
    public interface IPromocodesService
    {
        [Post("/api/v1/promocode/{code}")]
        Task<Response> ActivateCodeAsync(string code, [Header("X-User-Identity")]string userIdentity);
    }
}
