using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.EmailMasking
{
    /// <summary>
    /// Refit interface for managing masked e-mail addresses.
    /// Masked email calls take no identity header and no cancellation token.
    /// </summary>
    public interface IEmailMaskingService
    {
        /// <summary>
        /// The email_id is sent as a query parameter and selects the masked addresses of one real
        /// address.
        /// When email_id is null, Refit omits the query parameter.
        /// </summary>
        [Get("/api/v1/email-masking")]
        Task<GetMaskedEmailsResult> GetMaskedEmailsAsync([Query] string email_id = null);

        /// <summary>
        /// The id fills the route segment, so it must be non-empty.
        /// </summary>
        [Get("/api/v1/email-masking/{maskedEmailId}")]
        Task<GetMaskedEmailResult> GetMaskedEmailInfoAsync(string maskedEmailId);

        [Post("/api/v1/email-masking")]
        Task<CreateMaskedEmailResult> GenerateMaskAsync([Body] CreateMaskedEmailRequest request);

        [Delete("/api/v1/email-masking/{maskedEmailId}")]
        Task<Response> DeleteMaskedEmailAsync(string maskedEmailId);

        /// <summary>
        /// The id goes in the route and the request is the JSON body.
        /// </summary>
        [Patch("/api/v1/email-masking/{maskedEmailId}")]
        Task<Response> UpdateMaskedEmailAsync(string maskedEmailId, [Body] UpdateMaskedEmailRequest request);

        /// <summary>
        /// Takes no body; the server produces the suffix.
        /// </summary>
        [Post("/api/v1/email-masking/suffix")]
        Task<CreateMaskedEmailSuffixResult> GenerateSuffixAsync();
    }
}
