/*
 * Drives secrets sync, the data scanner and card masking through their Refit clients against the
 * in-process back end from BackendTests. Sync calls carry the client's current revision and answer
 * "error" when it is stale, and each accepted request raises the revision by one. Scanner tests
 * confirm an address before monitoring it and read the breach catalog the back end loads. Card
 * tests create, list and close cards scoped by the user string passed on each call.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Velravex.WebServices.CardMasking;
using Velravex.WebServices.DataScanner;
using Velravex.WebServices.DataScanner.Messages.Confirmations;
using Velravex.WebServices.DataScanner.Messages.Monitor;
using Velravex.WebServices.Secrets;
using Xunit;

namespace Velravex.Tests
{
    /// <summary>
    /// Secrets sync, the data scanner and card masking through their Refit clients against the
    /// stand-in back end and the breach catalog of its data file.
    /// </summary>
    public sealed class SyncScanCardTests : BackendTests
    {
        [Fact]
        public async Task SecretsSyncByRevision()
        {
            var sync = Client<ISyncEndpoint>();

            // Pushing at revision 0 gives 1, and a second push still claiming 0 is stale. Updating
            // at 1 gives 2.
            var pushed = await sync.PushSecretAsync(new PushSecretInfo(0, "one"));
            Assert.Equal(("ok", 1), (pushed.Status, pushed.RevisionInfo.RevisionNumber));
            Assert.Equal("error", (await sync.PushSecretAsync(new PushSecretInfo(0, "stale"))).Status);
            Assert.Equal("error", (await sync.UpdateSecretAsync("unknown", new PatchSecretInfo(1, "x"))).Status);
            Assert.Equal(2, (await sync.UpdateSecretAsync(pushed.RevisionInfo.Id, new PatchSecretInfo(1, "two"))).RevisionInfo.RevisionNumber);

            // Two items pushed at revision 2 move the revision only to 3. Items come back in the
            // order sent, with server ids assigned.
            var bulk = new BulkRequestData { CurrentRevisionId = 2 };
            bulk.Items.Add(new BulkDataItem { Data = "a", CommandId = "c1" });
            bulk.Items.Add(new BulkDataItem { Data = "b", CommandId = "c2" });
            var pushedBulk = await sync.BulkPushSecrets(bulk);
            Assert.Equal(3, pushedBulk.Data.CurrentRevisionId);
            Assert.Equal(new[] { "c1", "c2" }, pushedBulk.Data.Items.Select(i => i.CommandId));
            // After the bulk push, revision 2 is stale. Deleting at 3 succeeds and gives the
            // deleted secret revision 4.
            Assert.Equal("error", (await sync.DeleteSecretAsync(pushed.RevisionInfo.Id, new CurrentRevisionInfo(2))).Status);
            Assert.Equal(4, (await sync.DeleteSecretAsync(pushed.RevisionInfo.Id, new CurrentRevisionInfo(3))).Item.RevisionNumber);

            // Pulling since 2 returns the two bulk items at revision 3 and the deleted secret at
            // 4, whose Data is null. Sorting by revision gives a, b, then the deleted secret.
            var pulled = (await sync.PullSecretsAsync(2)).ServerSecrets.OrderBy(s => s.RevisionNumber).ToArray();
            Assert.Equal(new[] { "a", "b", null }, pulled.Select(s => s.Data));
            Assert.Equal(pushedBulk.Data.Items.Select(i => i.ServerId).Append(pushed.RevisionInfo.Id), pulled.Select(s => s.Id));

            bulk = new BulkRequestData { CurrentRevisionId = 4 };
            bulk.Items.Add(new BulkDataItem { ServerId = pulled[0].Id, Data = "A" });
            Assert.Equal(5, (await sync.BulkUpdateSecrets(bulk)).Data.CurrentRevisionId);
            // The bulk delete reuses the updated items at revision 5 and moves to 6.
            Assert.Equal(6, (await sync.BulkDeleteSecrets(new BulkRequestData { CurrentRevisionId = 5, Items = bulk.Items })).Data.CurrentRevisionId);
        }

        [Fact]
        public async Task MonitoringNeedsAConfirmedAddress()
        {
            var scanner = Client<IDataScanService>();
            const string user = "user-1";

            // Monitoring is refused until the address is confirmed. The code comes from the back
            // end's stored ConfirmationCodes and not from any response.
            Assert.False((await scanner.AddEmailToMonitoringAsync(new AddEmailToMonitoringRequest { Email = "Alice@example.com" }, user)).IsSuccessStatusCode);
            await scanner.RequestConfirmationEmail("Alice@example.com", user);
            Assert.False((await scanner.SendConfirmationCode(new ConfirmationCodeRequest { Email = "Alice@example.com", Code = "wrong" }, user)).IsSuccessStatusCode);
            var code = User(user).ConfirmationCodes["Alice@example.com"];
            Assert.True((await scanner.SendConfirmationCode(new ConfirmationCodeRequest { Email = "Alice@example.com", Code = code }, user)).IsSuccessStatusCode);
            Assert.True((await scanner.AddEmailToMonitoringAsync(new AddEmailToMonitoringRequest { Email = "Alice@example.com" }, user)).IsSuccessStatusCode);

            var events = await scanner.GetEmailBreachesSinceAsync(0, user);
            // Breaches 1 and 2 are found for this user, while "user-2" sees none, so monitoring is
            // kept per user.
            Assert.Equal(new[] { 1, 2 }, events.Breaches.Select(e => e.BreachId).OrderBy(id => id));
            Assert.Empty((await scanner.GetEmailBreachesSinceAsync(0, "user-2")).Breaches);

            var committed = await scanner.CommitScanDate(new CommitScanDateRequest { Since = 1600000000 }, user);
            // The commit echoes the scan date back as LastScanDate and returns only breach 2 of
            // the two.
            Assert.Equal((1600000000L, 2), (committed.LastScanDate, committed.Breaches.Single().BreachId));

            var hash = Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes("alice@example.com")));
            Assert.False((await scanner.RemoveEmailFromMonitoringAsync("0" + hash.Substring(1), user)).IsSuccessStatusCode);
            Assert.True((await scanner.RemoveEmailFromMonitoringAsync(hash, user)).IsSuccessStatusCode);
            Assert.Empty((await scanner.GetEmailBreachesSinceAsync(0, user)).Breaches);
        }

        [Fact]
        public async Task BreachCatalogLookups()
        {
            var scanner = Client<IDataScanService>();

            var breach = await scanner.GetBreachInfoAsync(2, "u");
            Assert.Equal(("forum.example.net", 1672531200L), (breach.Domain, breach.BreachDate));
            // Id 99 is not in the catalog and is refused.
            Assert.False((await scanner.GetBreachInfoAsync(99, "u")).IsSuccessStatusCode);
            // The address lookup ignores case.
            Assert.Equal(new[] { 1, 2 }, (await scanner.GetEmailBreachDataAsync("ALICE@example.com", "u")).Breaches);
            Assert.Equal(new[] { "forum.example.net", "mail.example.com" }, (await scanner.GetWebsitesBreachesSinceAsync(1600000000, "u")).Domains);
            // A lowercase five-character prefix matches the stored uppercase hash.
            Assert.Equal(new[] { "5BAA61E4C9B93F3F0682250B6CF8331B7EE68FD8" }, (await scanner.GetBreachHashesByPrefixAsync("5baa6", "u")).Hashes);

            // The counts are keyed by the hashes sent, and a hash not in the catalog still
            // appears, with count 0.
            var counts = (await scanner.GetBreachCountAsync(new[] { "5BAA61E4C9B93F3F0682250B6CF8331B7EE68FD8", "0000000000000000000000000000000000000000" }, "u")).Counts;
            Assert.Equal((2, 0), (counts["5BAA61E4C9B93F3F0682250B6CF8331B7EE68FD8"], counts["0000000000000000000000000000000000000000"]));
        }

        [Fact]
        public async Task MaskedCardsLiveAndClose()
        {
            var cards = Client<ICardMaskService>();

            Assert.True((await cards.VerifyRequestAsync("shop.example.com")).IsSuccessStatusCode);
            // Verify accepts a host name and refuses text that is not one.
            Assert.False((await cards.VerifyRequestAsync("not a host")).IsSuccessStatusCode);
            // An Amount of 0 is refused; 25.5 is accepted and gives a 16-digit card number.
            Assert.False((await cards.CreateCardAsync(new CreateCardRequest { Domain = "shop.example.com", Amount = 0 }, "u")).IsSuccessStatusCode);

            var card = (await cards.CreateCardAsync(new CreateCardRequest { Domain = "shop.example.com", Amount = 25.5m }, "u")).Card;
            Assert.Matches("^[0-9]{16}$", card.Number);
            // Cards are scoped by the user string: "other" sees none of them, and closing from
            // "other" is refused.
            Assert.Equal(card.Id, (await cards.GetCardsAsync("u")).Cards.Single().Id);
            Assert.Empty((await cards.GetCardsAsync("other")).Cards);
            Assert.Empty((await cards.GetCardTransactionsAsync(card.Id, "u")).Transactions);

            // A closed card stays readable, with IsClosed set; unknown ids are refused for card
            // info and for transactions.
            Assert.True((await cards.CloseCardAsync(card.Id, "u")).IsSuccessStatusCode);
            Assert.True((await cards.GetCardInfoAsync(card.Id, "u")).Card.IsClosed);
            Assert.False((await cards.GetCardInfoAsync("unknown", "u")).IsSuccessStatusCode);
            Assert.False((await cards.CloseCardAsync(card.Id, "other")).IsSuccessStatusCode);
            Assert.False((await cards.GetCardTransactionsAsync("unknown", "u")).IsSuccessStatusCode);
        }
    }
}
