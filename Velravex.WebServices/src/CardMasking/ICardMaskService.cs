/*
 * Declares a Refit HTTP client for virtual card operations: verifying a domain, creating, listing,
 * inspecting and closing cards, and reading a card's transactions. Every call except the domain
 * check passes the caller's identity in the X-User-Identity header. Each call accepts an optional
 * cancellation token.
 */
using Refit;
using System.Threading.Tasks;
using System.Threading;

namespace Velravex.WebServices.CardMasking
{
    public interface ICardMaskService
    {
        /// <summary>
        /// The domain is sent as the whole request body, as plain text rather than wrapped in an
        /// object.
        /// </summary>
        [Post("/api/v1/cardmask/verify-request")]
        Task<Response> VerifyRequestAsync([Body] string domain, CancellationToken cancellationToken = default);

        [Post("/api/v1/cardmask/cards")]
        Task<CreateCardResult> CreateCardAsync([Body] CreateCardRequest request, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        [Get("/api/v1/cardmask/cards")]
        Task<GetCardsResult> GetCardsAsync([Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        /// <summary>
        /// Refit fills {card_id} from the parameter with the same name, so renaming either one
        /// breaks the route.
        /// </summary>
        [Get("/api/v1/cardmask/cards/{card_id}")]
        Task<GetCardInfoResult> GetCardInfoAsync(string card_id, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        /// <summary>
        /// Closing a card is an HTTP DELETE on the same route that GetCardInfoAsync reads from.
        /// </summary>
        [Delete("/api/v1/cardmask/cards/{card_id}")]
        Task<Response> CloseCardAsync(string card_id, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

        [Get("/api/v1/cardmask/cards/{card_id}/transactions")]
        Task<GetCardTransactionResult> GetCardTransactionsAsync(string card_id, [Header("X-User-Identity")] string userIdentity, CancellationToken cancellationToken = default);

    }
}
