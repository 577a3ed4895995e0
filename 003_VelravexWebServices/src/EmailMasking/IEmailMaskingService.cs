using Refit;
using System.Threading.Tasks;

namespace Velravex.WebServices.EmailMasking
{
    /// <summary>
    /// Refit interface for managing masked e-mail addresses.
    /// </summary>
    public interface IEmailMaskingService
    {
        /// <summary>
        /// The email_id is sent as a query parameter and selects the masked addresses of one real
        /// address.
        /// </summary>
        [Get("/user/em/masked")]
        Task<GetMaskedEmailsResult> GetMaskedEmailsAsync(string email_id);

        /// <summary>
        /// The id fills the route segment, so it must be non-empty.
        /// </summary>
        [Get("/user/em/{maskedEmailId}")]
        Task<GetMaskedEmailResult> GetMaskedEmailInfoAsync(string maskedEmailId);

        [Post("/user/em")]
        Task<CreateMaskedEmailResult> GenerateMaskAsync(CreateMaskedEmailRequest request);

        [Delete("/user/em/{maskedEmailId}")]
        Task<Response> DeleteMaskedEmailAsync(string maskedEmailId);

        /// <summary>
        /// The id goes in the route and the request is the JSON body.
        /// </summary>
        [Patch("/user/em/{maskedEmailId}")]
        Task<Response> UpdateMaskedEmailAsync(string maskedEmailId, UpdateMaskedEmailRequest request);

        [Post("/user/em/generate-suffix")]
        Task<CreateMaskedEmailSuffixResult> GenerateSuffixAsync();
    }
}
