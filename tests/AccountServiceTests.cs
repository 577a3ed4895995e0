/*
 * Exercises the account-side Refit clients against the back end that BackendTests hosts
 * in-process, with a fresh instance for each test. Each test builds typed clients through
 * Client<T> and runs its calls in an order that matters, because later calls read state that
 * earlier ones wrote. Tests check the HTTP status or the body Status of each response, and through
 * User() they also check the record the back end stored for the default identity. Failures are
 * checked as well as successes, so the tests pin which inputs the back end refuses.
 */
using System.Linq;
using System.Threading.Tasks;
using Velravex.WebServices.Device;
using Velravex.WebServices.EmailMasking;
using Velravex.WebServices.KnowledgeBase;
using Velravex.WebServices.Newsletter;
using Velravex.WebServices.Payment;
using Velravex.WebServices.Profile;
using Velravex.WebServices.Profile.Models;
using Velravex.WebServices.Promocodes;
using Velravex.WebServices.Settings;
using Velravex.WebServices.Support;
using Xunit;

namespace Velravex.Tests
{
    /// <summary>
    /// The account-side Refit clients against the stand-in back end.
    /// </summary>
    public sealed class AccountServiceTests : BackendTests
    {
        /// <summary>
        /// Four separate updates write card masking, client settings and two shapes of consent
        /// before one read, so the read shows that separate updates merge into one profile.
        /// </summary>
        [Fact]
        public async Task ProfileUpdatesShowInTheNextRead()
        {
            var profiles = Client<IProfileService>();

            Assert.True((await profiles.UpdateAsync(new UpdateCardMaskingInfoRequest { CardMaskingInfo = new CardMaskingInfo { AccountId = "acct", KycCheckCount = 2, IsCardMaskingEnabled = true } })).IsSuccessStatusCode);
            await profiles.UpdateAsync(new UpdateDefaultSettingsInfo { ClientSettings = new ClientSettingsInfo { IsAutoFillEnabledDefault = true, LastMinor = "3" } });
            // ConsentShareAnonymousStatistics is 1 here and is left out of the next update; the
            // read still shows 1, together with IsTelemetryEnabled true.
            await profiles.UpdateAsync(new UpdateConsents { ConsentShareAnonymousStatistics = 1, GdprInfo = new EulaInfo(true) });
            await profiles.UpdateAsync(new UpdateConsents { GdprInfo = new EulaInfo(true), ConsentSource = "settings" });

            // The partner string passed here comes back as profile.Partner.
            var response = await profiles.GetProfileAsync("partner-1");
            var profile = response.Profile;
            // The encryption config is read so that its default KDF limits can be compared with
            // the limits the profile reports.
            var config = await profiles.GetEncryptionConfig();

            Assert.True(response.IsSuccessStatusCode);
            Assert.Equal(("acct", 2, true), (profile.CardMasking.AccountId, profile.CardMasking.KycCheckCount, profile.CardMasking.IsCardMaskingEnabled));
            Assert.Equal(("3", true), (profile.ClientSettings.LastMinor, profile.ClientSettings.IsAutoFillEnabledDefault));
            Assert.True(profile.IsTelemetryEnabled);
            Assert.Equal(1, profile.ConsentShareAnonymousStatistics);
            // GDPR consent is checked in the back end's stored profile rather than in the
            // response.
            Assert.True((bool)User().Profile["GDPR"]["EULA"]);
            Assert.Equal("partner-1", profile.Partner);
            Assert.Null(profile.Subscription);
            Assert.Equal((config.DefaultKdfOpsLimit, config.DefaultKdfMemLimit), (profile.DefaultKdfOpsLimit, profile.DefaultKdfMemLimit));
            Assert.NotEmpty((await profiles.GetCreditCardMaskingClientTokenAsync()).ClientToken);
        }

        /// <summary>
        /// Order matters here. An update before any save is refused, and a save with an empty
        /// MasterPublicKey is refused. The first real save succeeds, and a second save is refused,
        /// so from then on only update works.
        /// </summary>
        [Fact]
        public async Task EncryptionKeysHintResetAndDelete()
        {
            var profiles = Client<IProfileService>();
            var keys = new EncryptionKeysInfo { MasterPublicKey = "public", KdfOpsLimit = 3 };

            Assert.False((await profiles.UpdateEncryptionKeysAsync(keys)).IsSuccessStatusCode);
            Assert.False((await profiles.SaveEncryptionKeysAsync(new EncryptionKeysInfo { MasterPublicKey = "" })).IsSuccessStatusCode);
            Assert.True((await profiles.SaveEncryptionKeysAsync(keys)).IsSuccessStatusCode);
            Assert.False((await profiles.SaveEncryptionKeysAsync(keys)).IsSuccessStatusCode);
            // The same object is changed and resent, and the later read must show "replaced".
            keys.MasterPublicKey = "replaced";
            Assert.True((await profiles.UpdateEncryptionKeysAsync(keys)).IsSuccessStatusCode);

            Assert.False((await profiles.SavePasswordHintAsync(new PasswordHint { Hint = "" })).IsSuccessStatusCode);
            Assert.True((await profiles.SavePasswordHintAsync(new PasswordHint { Hint = "pet" })).IsSuccessStatusCode);
            // The hint reminder is refused until IEmailService has added the address, and accepted
            // afterwards.
            Assert.False((await profiles.HintReminder(new ConnectAccountRequest { Email = "me@example.com" })).IsSuccessStatusCode);
            await Client<IEmailService>().CreateEmailAsync(new ConnectAccountRequest { Email = "me@example.com" });
            Assert.True((await profiles.HintReminder(new ConnectAccountRequest { Email = "me@example.com" })).IsSuccessStatusCode);

            var before = (await profiles.GetProfileAsync()).Profile;
            Assert.Equal(("replaced", true), (before.EncryptionKey.MasterPublicKey, before.IsHintSet));

            // Reset keeps the profile Id but clears the encryption key and the hint flag, as the
            // tuple below compares.
            Assert.True((await profiles.ResetUserProfile()).IsSuccessStatusCode);
            var reset = (await profiles.GetProfileAsync()).Profile;
            Assert.Equal((before.Id, null, false), (reset.Id, reset.EncryptionKey, reset.IsHintSet));

            // After sign-out and delete, the next read is expected to return a profile with a
            // different Id.
            await profiles.GlobalSignOutAsync();
            await profiles.DeleteCurrentUser();
            Assert.NotEqual(before.Id, (await profiles.GetProfileAsync()).Profile.Id);
        }

        [Fact]
        public async Task BillingStandInsAnswerUnpaid()
        {
            // The profile Id is read so it can be matched against the customer object the
            // generated key is tied to.
            var id = (await Client<IProfileService>().GetProfileAsync()).Profile.Id;
            var keys = Client<IStripeEphemeralKeyService>();
            var key = (await keys.GenerateKeyAsync(new GenerateKeyParams("2020-08-27"))).Key;

            Assert.Equal(("customer", id, false), (key.AssociatedObjects.Single().Type, key.AssociatedObjects.Single().Id, key.Livemode));
            // Created and Expires are compared by their difference, so the test holds whenever the
            // key is made. For example, Created 1000 needs Expires 4600.
            Assert.Equal(3600, key.Expires - key.Created);
            // An empty string in GenerateKeyParams is refused.
            Assert.False((await keys.GenerateKeyAsync(new GenerateKeyParams(""))).IsSuccessStatusCode);
            // Only the ending is checked, so the device id must close the returned URL.
            Assert.EndsWith("device_id=device-7", (await Client<IPaymentService>().RequestBuynowUrlAsync("device-7")).url);
            Assert.False((await Client<IPromocodesService>().ActivateCodeAsync("FREE", "user-1")).IsSuccessStatusCode);
        }

        [Fact]
        public async Task NewsletterSettingsAndSupport()
        {
            var newsletter = Client<INewsletterService>();
            var settings = Client<ISettingsService>();
            var support = Client<ISupportService>();

            // The update is refused without a ConsentSource and accepted with one, and the value
            // lands in the stored "newsletter_enabled" entry.
            Assert.False((await newsletter.UpdateAsync(new UpdateNewsletterInfo { IsNewsletterAllowed = true })).IsSuccessStatusCode);
            Assert.True((await newsletter.UpdateAsync(new UpdateNewsletterInfo { IsNewsletterAllowed = true, ConsentSource = "settings" })).IsSuccessStatusCode);
            Assert.True((bool)User().Profile["newsletter_enabled"]);

            // A malformed address is refused and a well-formed one is accepted.
            Assert.False((await settings.SendEmailWithMobileDownloadLinks(new MobileLinksRequest { Email = "nobody" })).IsSuccessStatusCode);
            Assert.True((await settings.SendEmailWithMobileDownloadLinks(new MobileLinksRequest { Email = "me@example.com" })).IsSuccessStatusCode);

            Assert.Equal("error", (await support.GenerateUploadUrl(new UploadUrlData { ContentLength = 0 })).Status);
            var upload = await support.GenerateUploadUrl(new UploadUrlData { ContentType = "text/plain", ContentLength = 10 });
            Assert.StartsWith("http://localhost/uploads/", upload.Url);
            // A report without a Description gives "error". With a description and the uploaded
            // file it gives "ok", and the stored report keeps the file's name.
            Assert.Equal("error", (await support.SendReport(new ReportData { Email = "me@example.com" })).Status);
            Assert.Equal("ok", (await support.SendReport(new ReportData { Email = "me@example.com", Description = "broken", Files = new[] { new UploadFileData("log.txt", upload.Url) } })).Status);
            Assert.Equal("log.txt", (string)User().Reports.Single()["files"][0]["name"]);
        }

        [Fact]
        public async Task DeviceIsAddedWithTheLoggedCode()
        {
            // The Android user agent is the only platform hint this client sends; GetUserPlatforms
            // later reports Android and not Web.
            var devices = Client<IDeviceService>("Mozilla/5.0 (Linux; Android 14)");

            var created = await devices.CreateDevice();
            Assert.Equal(600, created.ExpiresIn);
            Assert.False((await devices.ConfirmDevice(new ConfirmDeviceRequest { Code = "wrong" })).IsSuccessStatusCode);
            // The right code is read from the back end's stored User().DeviceCode, since the
            // response to CreateDevice is only checked for its 600 expiry.
            Assert.True((await devices.ConfirmDevice(new ConfirmDeviceRequest { Code = User().DeviceCode })).IsSuccessStatusCode);

            var platforms = (await devices.GetUserPlatforms()).Platforms;
            Assert.True(platforms.Android && platforms.HasMobilePlatform() && !platforms.Web);
            // An empty PushToken is refused.
            Assert.False((await devices.UpdateAsync(new DeviceInfo { PushToken = "" })).IsSuccessStatusCode);
            Assert.True((await devices.UpdateAsync(new DeviceInfo { PushToken = "push" })).IsSuccessStatusCode);
        }

        [Fact]
        public async Task EmailsAndTheirMasks()
        {
            var emails = Client<IEmailService>();
            var masks = Client<IEmailMaskingService>();

            var email = (await emails.CreateEmailAsync(new ConnectAccountRequest { Email = "me@example.com" })).Email;
            Assert.False((await emails.CreateEmailAsync(new ConnectAccountRequest { Email = "ME@example.com" })).IsSuccessStatusCode);
            Assert.False((await emails.CreateEmailAsync(new ConnectAccountRequest { Email = "nobody" })).IsSuccessStatusCode);
            Assert.True((await emails.UpdateEmailAsync(email.Id, new UpdateEmailRequest { Email = "new@example.com" })).IsSuccessStatusCode);
            Assert.Equal("new@example.com", (await emails.GetEmailInfoAsync(email.Id)).Email.Email);
            Assert.False((await emails.GetEmailInfoAsync("unknown")).IsSuccessStatusCode);

            Assert.Equal(8, (await masks.GenerateSuffixAsync()).Suffix.Length);
            Assert.False((await masks.GenerateMaskAsync(new CreateMaskedEmailRequest { EmailId = "unknown" })).IsSuccessStatusCode);
            var mask = (await masks.GenerateMaskAsync(new CreateMaskedEmailRequest { EmailId = email.Id, Alias = "shop" })).MaskedEmail;
            Assert.Matches(@"^shop\.[0-9a-f]{8}@mask\.example$", mask.MaskedEmail);
            // Moving a mask to an unknown EmailId is refused. Moving it to the real email with
            // IsDisabled set succeeds, and the flag reads back.
            Assert.False((await masks.UpdateMaskedEmailAsync(mask.Id, new UpdateMaskedEmailRequest { EmailId = "unknown" })).IsSuccessStatusCode);
            Assert.True((await masks.UpdateMaskedEmailAsync(mask.Id, new UpdateMaskedEmailRequest { EmailId = email.Id, IsDisabled = true })).IsSuccessStatusCode);
            Assert.True((await masks.GetMaskedEmailInfoAsync(mask.Id)).MaskedEmail.IsDisabled);
            // Filtering by the email Id returns the one mask, and an unrelated id returns none.
            Assert.Single((await masks.GetMaskedEmailsAsync(email.Id)).Emails);
            Assert.Empty((await masks.GetMaskedEmailsAsync("other")).Emails);

            // After the delete, the unfiltered list is empty, and deleting the email leaves the
            // user with no emails.
            Assert.True((await masks.DeleteMaskedEmailAsync(mask.Id)).IsSuccessStatusCode);
            Assert.Empty((await masks.GetMaskedEmailsAsync()).Emails);
            await emails.DeleteEmailAsync(email.Id);
            Assert.Empty((await emails.GetUserEmailsAsync()).Emails);
        }

        [Fact]
        public async Task KnowledgeBaseIsPaged()
        {
            var knowledgeBase = Client<IKnowledgeBaseService>();

            // With 2 as the second argument, the first call returns ids 1 and 2. Following
            // NextSince with no second argument returns id 3.
            var first = await knowledgeBase.GetKnowledgeBaseSinceAsync(0, 2);
            var rest = await knowledgeBase.GetKnowledgeBaseSinceAsync(first.NextSince);
            var none = await knowledgeBase.GetKnowledgeBaseSinceAsync(rest.NextSince);

            Assert.Equal(new[] { 1, 2 }, first.Items.Select(i => i.Id));
            Assert.Equal(new[] { 3 }, rest.Items.Select(i => i.Id));
            // An empty page still reports NextSince 3, so polling again with it stays where it is.
            Assert.Equal((3L, 0), (none.NextSince, none.Items.Length));
        }
    }
}
