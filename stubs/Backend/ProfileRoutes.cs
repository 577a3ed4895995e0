// Stands in for the product's back end: profile, encryption keys, password hint and the payment
// provider's ephemeral keys (a plain stand-in: nothing is billed).
using System.Text.Json;
using System.Text.Json.Nodes;
using Velravex.WebServices.EmailMasking;
using Velravex.WebServices.Profile;

namespace Backend;

public static class ProfileRoutes
{
    public static void Map(WebApplication app, Store store)
    {
        app.MapGet("/api/v1/auth/profile", (HttpRequest request, string partner) =>
        {
            var user = store.For(request);
            var profile = user.Profile.DeepClone().AsObject();

            profile["id"] = user.Id;
            profile["server_time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (partner != null)
            {
                profile["partner"] = partner;
            }

            profile["is_hint_set"] = user.Hint != null;
            profile["default_kdf_mem_limit"] = store.KdfMemLimit;
            profile["default_kdf_ops_limit"] = store.KdfOpsLimit;
            profile["encryption_key"] = JsonSerializer.SerializeToNode(user.EncryptionKeys, JsonSerializerOptions.Web);
            profile["subscription"] = null;

            return Reply.Ok(new { profile });
        });

        app.MapPatch("/api/v1/auth/profile", (HttpRequest request, JsonObject body) =>
        {
            Merge(store.For(request).Profile, body);
            return Reply.Ok();
        });

        app.MapDelete("/api/v1/auth/user", (HttpRequest request) =>
        {
            store.Drop(request);
            return Reply.Ok();
        });

        app.MapGet("/api/v1/auth/ccm/token", () => Reply.Ok(new { clientToken = Store.Token() }));

        app.MapGet("/api/v1/public/config", () => Reply.Ok(new { default_kdf_mem_limit = store.KdfMemLimit, default_kdf_ops_limit = store.KdfOpsLimit }));

        app.MapPost("/api/v1/auth/profile/encryption-keys", (HttpRequest request, EncryptionKeysInfo body) => SaveKeys(store.For(request), body, false));

        app.MapPut("/api/v1/auth/profile/encryption-keys", (HttpRequest request, EncryptionKeysInfo body) => SaveKeys(store.For(request), body, true));

        app.MapPost("/api/v1/auth/user/signout", () => Reply.Ok());

        app.MapPut("/api/v1/auth/master-password-hint", (HttpRequest request, PasswordHint body) =>
        {
            var user = store.For(request);

            if (string.IsNullOrEmpty(body.Hint))
            {
                return Reply.Error("The hint is empty");
            }

            user.Hint = body.Hint;
            return Reply.Ok(new { id = user.Id });
        });

        app.MapPost("/api/v1/public/hint-reminder", (HttpRequest request, ConnectAccountRequest body, ILogger<Store> log) =>
        {
            var user = store.For(request);

            if (user.Hint == null || !user.Emails.Any(e => string.Equals(e.Email, body.Email, StringComparison.OrdinalIgnoreCase)))
            {
                return Reply.Error("No hint for this address");
            }

            log.LogInformation("Mail to {Email}: your master password hint is \"{Hint}\"", body.Email, user.Hint);
            return Reply.Ok();
        });

        app.MapPost("/api/v1/auth/user/reset", (HttpRequest request) =>
        {
            var user = store.For(request);

            user.Profile = new JsonObject();
            user.EncryptionKeys = null;
            user.Hint = null;
            return Reply.Ok();
        });

        app.MapPost("/api/v1/auth/stripe/ephemeral-keys", (HttpRequest request, GenerateKeyParams body) =>
        {
            if (string.IsNullOrEmpty(body.api_version))
            {
                return Reply.Error("api_version is empty");
            }

            var now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var key = new EphemeralKey
            {
                Id = "ephkey_" + Store.Token(),
                Created = now,
                Expires = now + 3600,
                Livemode = false,
                Secret = "ek_test_" + Store.Token(),
                AssociatedObjects = new[] { new AssociatedObject { Id = store.For(request).Id, Type = "customer" } },
            };

            return Reply.Ok(new { key });
        });
    }

    private static IResult SaveKeys(Store.User user, EncryptionKeysInfo keys, bool replace)
    {
        if (string.IsNullOrEmpty(keys.MasterPublicKey))
        {
            return Reply.Error("master_public_key is empty");
        }

        if ((user.EncryptionKeys != null) != replace)
        {
            return Reply.Error(replace ? "No keys are saved" : "Keys are already saved");
        }

        user.EncryptionKeys = keys;
        return Reply.Ok(new { id = user.Id });
    }

    /// <summary>
    /// Nested objects merge; a null leaves the stored value as it is, and any other value
    /// replaces it.
    /// </summary>
    private static void Merge(JsonObject target, JsonObject source)
    {
        foreach (var (name, value) in source)
        {
            if (value is JsonObject inner && target[name] is JsonObject stored)
            {
                Merge(stored, inner);
            }
            else if (value != null)
            {
                target[name] = value.DeepClone();
            }
        }
    }
}
