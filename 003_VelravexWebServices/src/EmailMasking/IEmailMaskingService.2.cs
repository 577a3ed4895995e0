using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.EmailMasking
{
    /// <summary>
    /// Masked email calls take no identity header and no cancellation token.
    /// </summary>
    public interface IEmailMaskingService
    {
        /// <summary>
        /// When email_id is null, Refit omits the query parameter.
        /// </summary>
        [Get("/api/v1/email-masking")]
        Task<GetMaskedEmailsResult> GetMaskedEmailsAsync([Query] string email_id = null);

        [Get("/api/v1/email-masking/{maskedEmailId}")]
        Task<GetMaskedEmailResult> GetMaskedEmailInfoAsync(string maskedEmailId);

        [Post("/api/v1/email-masking")]
        Task<CreateMaskedEmailResult> GenerateMaskAsync([Body] CreateMaskedEmailRequest request);

        [Delete("/api/v1/email-masking/{maskedEmailId}")]
        Task<Response> DeleteMaskedEmailAsync(string maskedEmailId);

        [Patch("/api/v1/email-masking/{maskedEmailId}")]
        Task<Response> UpdateMaskedEmailAsync(string maskedEmailId, [Body] UpdateMaskedEmailRequest request);

        /// <summary>
        /// Takes no body; the server produces the suffix.
        /// </summary>
        [Post("/api/v1/email-masking/suffix")]
        Task<CreateMaskedEmailSuffixResult> GenerateSuffixAsync();
    }
}
