/*
 * GDPR payload for the browser-import consent. The constructor assigns the hiding non-nullable
 * ImportAccounts, so code reading it through a GdprInfo reference still sees the inherited null.
 */
using System.Text.Json.Serialization;

namespace Velravex.WebServices.Profile.Models
{
    public class ImportAccountsInfo : GdprInfo
    {
        public ImportAccountsInfo(bool importAccountsValue)
        {
            ImportAccounts = importAccountsValue;
        }

        [JsonPropertyName("import_accounts_from_browsers")]
        public new bool ImportAccounts { get; set; }
    }
}
