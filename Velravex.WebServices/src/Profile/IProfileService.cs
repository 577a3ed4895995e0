using Velravex.WebServices.Profile.Models;
using Refit;
using System.Threading.Tasks;

namespace Velravex.WebServices.Profile
{
    /// <summary>
    /// Refit interface for the user profile endpoints.
    /// The partner parameter is sent as a query value and dropped when null.
    /// </summary>
    public interface IProfileService
    {
        [Get("/api/v1/auth/profile")]
        Task<GetProfileResponse> GetProfileAsync([AliasAs("partner")]string partnerId = null);

        /// <summary>
        /// UpdateInfoBase is serialized as given in the request body.
        /// The body type is the base class, so any UpdateInfoBase subclass can be sent as a partial
        /// profile patch.
        /// </summary>
        [Patch("/api/v1/auth/profile")]
        Task<Response> UpdateAsync([Body] UpdateInfoBase profileInfo, [Header("Application-Type")] string applicationType = "velravex");

        [Delete("/api/v1/auth/user")]
        Task DeleteCurrentUser();

        [Get("/api/v1/auth/ccm/token")]
        Task<CCMTokenResponse> GetCreditCardMaskingClientTokenAsync();

        [Get("/api/v1/public/config")]
        Task<EncryptionLimitsResponse> GetEncryptionConfig();

        /// <summary>
        /// POST saves the keys the first time; the PUT below replaces existing keys on the same
        /// route.
        /// </summary>
        [Post("/api/v1/auth/profile/encryption-keys")]
        Task<SaveEncryptionKeysResponse> SaveEncryptionKeysAsync([Body]EncryptionKeysInfo key);

        [Put("/api/v1/auth/profile/encryption-keys")]
        Task<SaveEncryptionKeysResponse> UpdateEncryptionKeysAsync([Body]EncryptionKeysInfo key);

        [Post("/api/v1/auth/user/signout")]
        Task GlobalSignOutAsync();

        /// <summary>
        /// The password hint reuses the key-save response type.
        /// </summary>
        [Put("/api/v1/auth/master-password-hint")]
        Task<SaveEncryptionKeysResponse> SavePasswordHintAsync([Body]PasswordHint hint);

        /// <summary>
        /// Public route: the email travels in the body as a ConnectAccountRequest from
        /// EmailMasking.
        /// </summary>
        [Post("/api/v1/public/hint-reminder")]
        Task<Response> HintReminder([Body]EmailMasking.ConnectAccountRequest email);

        [Post("/api/v1/auth/user/reset")]
        Task<Response> ResetUserProfile();
    }
}
