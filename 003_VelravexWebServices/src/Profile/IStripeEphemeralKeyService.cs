using Refit;
using System.Threading.Tasks;

namespace Velravex.WebServices.Profile
{
    /// <summary>
    /// Refit interface for the payment provider's ephemeral key endpoint.
    /// </summary>
    public interface IStripeEphemeralKeyService
    {
        /// <summary>
        /// The request is sent form-encoded rather than as JSON.
        /// </summary>
        [Post("/ephemeral_keys")]
        public Task<CreateEphemeralKeyResponse> GenerateKeyAsync([Body(BodySerializationMethod.UrlEncoded)] GenerateKeyParams request);
    }
}
