// Stands in for the product's back end: the data scanner, over the breach catalog of the data
// file. Confirmation codes go to the console log instead of a mailbox.
using System.Security.Cryptography;
using System.Text;
using Velravex.WebServices.DataScanner.Messages.Confirmations;
using Velravex.WebServices.DataScanner.Messages.Monitor;

namespace Backend;

public static class DataScannerRoutes
{
    private const string Root = "/api/v1/datascanner";

    public static void Map(WebApplication app, Store store)
    {
        app.MapGet(Root + "/catalogs/{id}", (int id) => store.Breaches.FirstOrDefault(b => b.Id == id) is { } breach
            ? Reply.Ok(new { id = breach.Id, title = breach.Title, domain = breach.Domain, breach_date = breach.BreachDate })
            : Reply.Error("Unknown breach"));

        app.MapGet(Root + "/emails/{email}", (string email) =>
            Reply.Ok(new { email, breaches = store.Breaches.Where(b => b.Lists(email)).Select(b => b.Id) }));

        app.MapGet(Root + "/confirmations/{email}", (HttpRequest request, string email, ILogger<Store> log) =>
        {
            var code = Store.Digits(6);
            store.For(request).ConfirmationCodes[email] = code;
            log.LogInformation("Mail to {Email}: the confirmation code is {Code}", email, code);

            return Reply.Ok();
        });

        app.MapPost(Root + "/confirmations", (HttpRequest request, ConfirmationCodeRequest body) =>
        {
            var user = store.For(request);

            if (body.Email == null || !user.ConfirmationCodes.TryGetValue(body.Email, out var code) || code != body.Code)
            {
                return Reply.Error("Wrong code");
            }

            user.ConfirmationCodes.Remove(body.Email);
            user.Confirmed.Add(body.Email);
            return Reply.Ok();
        });

        app.MapPut(Root + "/monitor", (HttpRequest request, AddEmailToMonitoringRequest body) =>
        {
            var user = store.For(request);

            if (body.Email == null || !user.Confirmed.Contains(body.Email))
            {
                return Reply.Error("The address is not confirmed");
            }

            user.Monitored.Add(body.Email.Trim().ToLowerInvariant());
            return Reply.Ok();
        });

        app.MapDelete(Root + "/monitor/{hash}", (HttpRequest request, string hash) =>
            store.For(request).Monitored.RemoveWhere(m => Hash(m) == hash) > 0 ? Reply.Ok() : Reply.Error("Unknown address"));

        app.MapGet(Root + "/monitor", (HttpRequest request, long since) =>
        {
            var user = store.For(request);

            return Reply.Ok(new { breaches = Events(store, user, since), last_scan_date = user.LastScanDate });
        });

        app.MapPost(Root + "/monitor/commit", (HttpRequest request, CommitScanDateRequest body) =>
        {
            var user = store.For(request);
            user.LastScanDate = body.Since;

            return Reply.Ok(new { breaches = Events(store, user, body.Since), last_scan_date = user.LastScanDate });
        });

        app.MapGet(Root + "/breaches", (long since) =>
            Reply.Ok(new { domains = store.Breaches.Where(b => b.BreachDate > since).Select(b => b.Domain) }));

        app.MapGet(Root + "/breach-hashes/{prefix}", (string prefix) =>
            Reply.Ok(new { hashes = store.Breaches.SelectMany(b => b.PasswordHashes).Where(h => h.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).Distinct() }));

        app.MapGet(Root + "/breaches-counts", (string[] hashes) =>
            Reply.Ok(new { counts = hashes.Distinct().ToDictionary(h => h, h => store.Breaches.Count(b => b.PasswordHashes.Contains(h, StringComparer.OrdinalIgnoreCase))) }));
    }

    /// <summary>
    /// The lower-case hex SHA-256 of a trimmed, lower-cased address.
    /// </summary>
    private static string Hash(string address)
    {
        return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(address.Trim().ToLowerInvariant())));
    }

    /// <summary>
    /// One event for each monitored address and each breach after since that lists it.
    /// </summary>
    private static EmailBreachEvent[] Events(Store store, Store.User user, long since)
    {
        return user.Monitored
            .SelectMany(email => store.Breaches.Where(b => b.BreachDate > since && b.Lists(email)).Select(b => new EmailBreachEvent
            {
                MonitoringEventId = $"{b.Id}-{Hash(email)}",
                Email = email,
                BreachId = b.Id,
                BreachDateTime = b.BreachDate,
            }))
            .ToArray();
    }
}
