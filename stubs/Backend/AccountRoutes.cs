// Stands in for the product's back end: devices, e-mail addresses and their masks, newsletter,
// payment (billing is a plain stand-in: nothing is sold), promo codes (every code is refused, so
// the user stays unpaid), settings mail, support and the knowledge base.
using System.Text.Json.Nodes;
using Velravex.WebServices.Device;
using Velravex.WebServices.EmailMasking;
using Velravex.WebServices.Newsletter;
using Velravex.WebServices.Settings;
using Velravex.WebServices.Support;

namespace Backend;

public static class AccountRoutes
{
    public static void Map(WebApplication app, Store store)
    {
        app.MapPost("/api/v1/auth/device/new", (HttpRequest request, ILogger<Store> log) =>
        {
            var user = store.For(request);

            user.DeviceCode = Store.Digits(6);
            user.DeviceCodeExpiresAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 600;
            log.LogInformation("Mail: the code to add a device is {Code}", user.DeviceCode);

            return Reply.Ok(new { expires_in = 600, expires_at = user.DeviceCodeExpiresAt });
        });

        app.MapPost("/api/v1/auth/device/confirm", (HttpRequest request, ConfirmDeviceRequest body) =>
        {
            var user = store.For(request);

            if (user.DeviceCode == null || body.Code != user.DeviceCode || DateTimeOffset.UtcNow.ToUnixTimeSeconds() > user.DeviceCodeExpiresAt)
            {
                return Reply.Error("Wrong or expired code");
            }

            var agent = request.Headers.UserAgent.ToString().ToLowerInvariant();
            user.DeviceCode = null;
            user.Platforms.Add(agent.Contains("iphone") || agent.Contains("ipad") ? "ios" : new[] { "android", "ios", "windows", "mac os" }.FirstOrDefault(agent.Contains)?.Replace(' ', '_') ?? "web");

            return Reply.Ok();
        });

        app.MapPatch("/api/v1/auth/device", (HttpRequest request, DeviceInfo body) =>
        {
            if (string.IsNullOrEmpty(body.PushToken))
            {
                return Reply.Error("push_token is empty");
            }

            store.For(request).PushToken = body.PushToken;
            return Reply.Ok();
        });

        app.MapGet("/api/v1/auth/device/platforms", (HttpRequest request) =>
        {
            var platforms = store.For(request).Platforms;

            return Reply.Ok(new
            {
                platforms = new Platforms
                {
                    Android = platforms.Contains("android"),
                    Ios = platforms.Contains("ios"),
                    Windows = platforms.Contains("windows"),
                    MacOs = platforms.Contains("mac_os"),
                    Web = platforms.Contains("web"),
                },
            });
        });

        app.MapGet("/api/v1/emails", (HttpRequest request) => Reply.Ok(new { emails = store.For(request).Emails }));

        app.MapGet("/api/v1/emails/{email_id}", (HttpRequest request, string email_id) =>
            FindEmail(store.For(request), email_id) is { } email ? Reply.Ok(new { email }) : Reply.Error("Unknown e-mail"));

        app.MapPost("/api/v1/emails", (HttpRequest request, ConnectAccountRequest body) =>
        {
            var user = store.For(request);

            if (body.Email?.Contains('@') != true || user.Emails.Any(e => string.Equals(e.Email, body.Email, StringComparison.OrdinalIgnoreCase)))
            {
                return Reply.Error("Not a new e-mail address");
            }

            var email = new EmailInfo { Id = Store.Token(), Email = body.Email, UserId = user.Id };
            user.Emails.Add(email);

            return Reply.Ok(new { email });
        });

        app.MapPut("/api/v1/emails/{email_id}", (HttpRequest request, string email_id, UpdateEmailRequest body) =>
        {
            var email = FindEmail(store.For(request), email_id);

            if (email == null || body.Email?.Contains('@') != true)
            {
                return Reply.Error("Unknown e-mail or not an address");
            }

            email.Email = body.Email;
            return Reply.Ok();
        });

        app.MapDelete("/api/v1/emails/{email_id}", (HttpRequest request, string email_id) =>
            store.For(request).Emails.RemoveAll(e => e.Id == email_id) > 0 ? Reply.Ok() : Reply.Error("Unknown e-mail"));

        app.MapPost("/api/v1/email-masking/suffix", () => Reply.Ok(new { suffix = Suffix() }));

        app.MapPost("/api/v1/email-masking", (HttpRequest request, CreateMaskedEmailRequest body) =>
        {
            var user = store.For(request);

            if (FindEmail(user, body.EmailId) == null)
            {
                return Reply.Error("Unknown e-mail");
            }

            var alias = string.IsNullOrEmpty(body.Alias) ? "mask" : body.Alias;
            var mask = new MaskedEmailInfo { Id = Store.Token(), MaskedEmail = $"{alias}.{Suffix()}@{store.MaskDomain}", EmailId = body.EmailId, Alias = body.Alias };
            user.MaskedEmails.Add(mask);

            return Reply.Ok(new { masked_email = mask });
        });

        app.MapGet("/api/v1/email-masking", (HttpRequest request, string email_id) =>
            Reply.Ok(new { emails = store.For(request).MaskedEmails.Where(m => email_id == null || m.EmailId == email_id) }));

        app.MapGet("/api/v1/email-masking/{id}", (HttpRequest request, string id) =>
            store.For(request).MaskedEmails.Find(m => m.Id == id) is { } mask ? Reply.Ok(new { masked_email = mask }) : Reply.Error("Unknown masked e-mail"));

        app.MapPatch("/api/v1/email-masking/{id}", (HttpRequest request, string id, UpdateMaskedEmailRequest body) =>
        {
            var user = store.For(request);
            var mask = user.MaskedEmails.Find(m => m.Id == id);

            if (mask == null || FindEmail(user, body.EmailId) == null)
            {
                return Reply.Error("Unknown masked e-mail or e-mail");
            }

            mask.EmailId = body.EmailId;
            mask.IsDisabled = body.IsDisabled;
            return Reply.Ok();
        });

        app.MapDelete("/api/v1/email-masking/{id}", (HttpRequest request, string id) =>
            store.For(request).MaskedEmails.RemoveAll(m => m.Id == id) > 0 ? Reply.Ok() : Reply.Error("Unknown masked e-mail"));

        app.MapPatch("/api/v1/newsletter/subscription", (HttpRequest request, UpdateNewsletterInfo body) =>
        {
            if (string.IsNullOrEmpty(body.ConsentSource))
            {
                return Reply.Error("consent_source is missing");
            }

            var profile = store.For(request).Profile;
            profile["newsletter_enabled"] = body.IsNewsletterAllowed;
            profile["consent_source"] = body.ConsentSource;
            return Reply.Ok();
        });

        app.MapPost("/api/v1/payment/buynowurl", (HttpRequest request, string device_id) =>
            Reply.Ok(new { url = $"{request.Scheme}://{request.Host}/buynow?device_id={Uri.EscapeDataString(device_id ?? "")}" }));

        app.MapPost("/api/v1/promocode/{code}", (string code) => Reply.Error("The promo code is not valid"));

        app.MapPost("/api/v1/settings/email-download-mobile-apps", (MobileLinksRequest body, ILogger<Store> log) =>
        {
            if (body.Email?.Contains('@') != true)
            {
                return Reply.Error("Not an e-mail address");
            }

            log.LogInformation("Mail to {Email}: links to the mobile apps", body.Email);
            return Reply.Ok();
        });

        app.MapPost("/api/v1/support/upload-url", (HttpRequest request, UploadUrlData body) =>
            body.ContentLength > 0 ? Reply.Ok(new { url = $"{request.Scheme}://{request.Host}/uploads/{Store.Token()}" }) : Reply.Error("content_length must be positive"));

        // Read as JSON: UploadFileData has no constructor a deserializer can bind.
        app.MapPost("/api/v1/support/report", (HttpRequest request, JsonObject body) =>
        {
            if (string.IsNullOrEmpty(body["email"]?.ToString()) || string.IsNullOrEmpty(body["description"]?.ToString()))
            {
                return Reply.Error("email and description are needed");
            }

            store.For(request).Reports.Add(body);
            return Reply.Ok();
        });

        app.MapGet("/api/v1/public/kb", (long since, int limit) =>
        {
            var items = store.KnowledgeBase.Where(i => i.Id > since).OrderBy(i => i.Id).Take(limit).ToArray();

            return Reply.Ok(new { items, next_since = items.Length > 0 ? items[^1].Id : since });
        });
    }

    private static EmailInfo FindEmail(Store.User user, string id)
    {
        return user.Emails.Find(e => e.Id == id);
    }

    private static string Suffix()
    {
        return Store.Token().Substring(0, 8);
    }
}
