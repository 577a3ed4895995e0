using Refit;
using System.Threading.Tasks;

namespace Velravex.WebServices.Profile
{
    /// <summary>
    /// Refit interface for the payment provider's ephemeral key endpoint.
    /// Ephemeral keys are generated on the server from the given params.
    /// </summary>
    public interface IStripeEphemeralKeyService
    {
        [Post("/api/v1/auth/stripe/ephemeral-keys")]
        Task<CreateEphemeralKeyResponse> GenerateKeyAsync([Body] GenerateKeyParams request);
    }
}
