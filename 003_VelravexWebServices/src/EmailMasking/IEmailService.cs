using Refit;
using System.Threading.Tasks;

namespace Velravex.WebServices.EmailMasking
{
    /// <summary>
    /// Refit interface for the user's real e-mail addresses.
    /// </summary>
    public interface IEmailService
    {
        [Get("/user/em/email/list")]
        Task<GetUserEmailsResult> GetUserEmailsAsync();

        /// <summary>
        /// The email_id is sent as a query parameter, not as a route segment.
        /// </summary>
        [Get("/user/em/email/info")]
        Task<GetEmailInfoResult> GetEmailInfoAsync(string email_id);

        [Post("/user/em/email/create")]
        Task<CreateEmailResult> CreateEmailAsync(ConnectAccountRequest email);
        
        /// <summary>
        /// The email_id is sent as a query parameter and the new address as the body.
        /// </summary>
        [Patch("/user/em/email/update")]
        Task<Response> UpdateEmailAsync(string email_id, UpdateEmailRequest email);


        [Delete("/user/em/email/delete")]
        Task DeleteEmailAsync(string email_id);

    }
}
