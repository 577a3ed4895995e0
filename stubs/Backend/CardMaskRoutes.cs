// Stands in for the product's back end: masked payment cards. The card issuer is not rebuilt, so
// cards get random numbers and no charges.
using Velravex.WebServices.CardMasking;

namespace Backend;

public static class CardMaskRoutes
{
    private const string Cards = "/api/v1/cardmask/cards";

    public static void Map(WebApplication app, Store store)
    {
        // The client sends the domain as the plain-text body.
        app.MapPost("/api/v1/cardmask/verify-request", async (HttpRequest request) =>
            IsHostName(await new StreamReader(request.Body).ReadToEndAsync()) ? Reply.Ok() : Reply.Error("Not a host name"));

        app.MapPost(Cards, (HttpRequest request, CreateCardRequest body) =>
        {
            if (!IsHostName(body.Domain) || body.Amount <= 0)
            {
                return Reply.Error("A host name and a positive amount are needed");
            }

            var card = new CardInfo { Id = Store.Token(), Domain = body.Domain, Amount = body.Amount, Number = Store.Digits(16) };
            store.For(request).Cards.Add(card);

            return Reply.Ok(new { card });
        });

        app.MapGet(Cards, (HttpRequest request) => Reply.Ok(new { cards = store.For(request).Cards }));

        app.MapGet(Cards + "/{card_id}", (HttpRequest request, string card_id) =>
            store.For(request).Cards.Find(c => c.Id == card_id) is { } card ? Reply.Ok(new { card }) : Reply.Error("Unknown card"));

        app.MapDelete(Cards + "/{card_id}", (HttpRequest request, string card_id) =>
        {
            var card = store.For(request).Cards.Find(c => c.Id == card_id);

            if (card == null)
            {
                return Reply.Error("Unknown card");
            }

            card.IsClosed = true;
            return Reply.Ok();
        });

        app.MapGet(Cards + "/{card_id}/transactions", (HttpRequest request, string card_id) =>
            store.For(request).Cards.Exists(c => c.Id == card_id) ? Reply.Ok(new { transactions = Array.Empty<CardTransaction>() }) : Reply.Error("Unknown card"));
    }

    private static bool IsHostName(string domain)
    {
        return Uri.CheckHostName(domain) == UriHostNameType.Dns;
    }
}
