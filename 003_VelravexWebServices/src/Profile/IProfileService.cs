using Velravex.WebServices.Profile.Models;
using Refit;
using System.Threading.Tasks;
using Velravex.WebServices.EmailMasking;

namespace Velravex.WebServices.Profile
{
    /// <summary>
    /// Refit interface for the user profile endpoints. Refit sends parameters without a path
    /// placeholder or body attribute as query strings, and complex types as JSON bodies.
    /// </summary>
    public interface IProfileService
    {
        [Get("/user/profile")]
        Task<GetProfileResponse> GetProfileAsync(string partnerId);

        /// <summary>
        /// The body type is the base class, so any UpdateInfoBase subclass can be sent as a partial
        /// profile patch.
        /// </summary>
        [Patch("/user/profile")]
        Task<Response> UpdateAsync(UpdateInfoBase profileInfo, string applicationType);

        [Delete("/user/remove")]
        Task DeleteCurrentUser();

        [Post("/user/cm/client-token")]
        Task<CCMTokenResponse> GetCreditCardMaskingClientTokenAsync();

        [Get("/user/opendata/keys")]
        Task<EncryptionLimitsResponse> GetEncryptionConfig();

        /// <summary>
        /// POST stores new keys and PUT replaces existing ones, both with the same body type.
        /// </summary>
        [Post("/user/opendata/keys")]
        Task<SaveEncryptionKeysResponse> SaveEncryptionKeysAsync(EncryptionKeysInfo key);

        [Put("/user/opendata/keys")]
        Task<SaveEncryptionKeysResponse> UpdateEncryptionKeysAsync(EncryptionKeysInfo key);


        [Get("/user/global-signout")]
        Task GlobalSignOutAsync();

        /// <summary>
        /// The password hint reuses the key-save response type.
        /// </summary>
        [Post("/user/hint")]
        Task<SaveEncryptionKeysResponse> SavePasswordHintAsync(PasswordHint hint);

        [Post("/user/hint-reminder")]
        Task<Response> HintReminder(ConnectAccountRequest email);

        [Post("/user/reset")]
        Task<Response> ResetUserProfile();

    }
}
