/*
 * Declares a Refit client for email addresses with list, read, create, update and delete calls.
 * None of these methods takes an identity header or a cancellation token parameter.
 */
using System.Threading.Tasks;
using Refit;

namespace Velravex.WebServices.EmailMasking
{
    public interface IEmailService
    {
        [Get("/api/v1/emails")]
        Task<GetUserEmailsResult> GetUserEmailsAsync();

        [Get("/api/v1/emails/{email_id}")]
        Task<GetEmailInfoResult> GetEmailInfoAsync(string email_id);

        [Post("/api/v1/emails")]
        Task<CreateEmailResult> CreateEmailAsync([Body] ConnectAccountRequest email);

        [Put("/api/v1/emails/{email_id}")]
        Task<Response> UpdateEmailAsync(string email_id, [Body] UpdateEmailRequest email);

        /// <summary>
        /// The return type is a plain Task, so no response body is deserialized.
        /// </summary>
        [Delete("/api/v1/emails/{email_id}")]
        Task DeleteEmailAsync(string email_id);
    }
}
