// Stands in for the product's back end, which can't be had here: the state it keeps in memory
// and the data it reads from its data file.
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using Velravex.WebServices.CardMasking;
using Velravex.WebServices.EmailMasking;
using Velravex.WebServices.KnowledgeBase;
using Velravex.WebServices.Profile;
using Velravex.WebServices.Secrets;

namespace Backend;

public sealed class Store
{
    private readonly Dictionary<string, User> users = new Dictionary<string, User>();

    /// <summary>
    /// Settings: DataFile (data.json beside the program by default), MaskDomain and the default
    /// KDF limits, from the command line, the environment or appsettings.
    /// </summary>
    public Store(IConfiguration configuration)
    {
        var file = configuration["DataFile"] ?? Path.Combine(AppContext.BaseDirectory, "data.json");
        var data = JsonSerializer.Deserialize<DataFile>(File.ReadAllText(file), new JsonSerializerOptions(JsonSerializerDefaults.Web) { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower });

        KnowledgeBase = data.KnowledgeBase ?? Array.Empty<KnowledgeBaseItem>();
        Breaches = data.Breaches ?? Array.Empty<CatalogBreach>();
        MaskDomain = configuration["MaskDomain"] ?? "mask.example";
        KdfOpsLimit = configuration.GetValue("DefaultKdfOpsLimit", 3);
        KdfMemLimit = configuration.GetValue("DefaultKdfMemLimit", 67108864);
    }

    public KnowledgeBaseItem[] KnowledgeBase { get; }

    public CatalogBreach[] Breaches { get; }

    public string MaskDomain { get; }

    public int KdfOpsLimit { get; }

    public int KdfMemLimit { get; }

    /// <summary>
    /// Sign-in is not rebuilt: a request without X-User-Identity belongs to the one user, and
    /// each identity sent has state of its own.
    /// </summary>
    public User For(HttpRequest request)
    {
        return For(request.Headers["X-User-Identity"].ToString());
    }

    /// <summary>
    /// The user of an identity, "" for the one user.
    /// </summary>
    public User For(string identity)
    {
        if (!users.TryGetValue(identity, out var user))
        {
            users[identity] = user = new User();
        }

        return user;
    }

    public void Drop(HttpRequest request)
    {
        users.Remove(request.Headers["X-User-Identity"].ToString());
    }

    public static string Token()
    {
        return Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16));
    }

    public static string Digits(int count)
    {
        return string.Concat(Enumerable.Range(0, count).Select(_ => RandomNumberGenerator.GetInt32(10)));
    }

    public sealed class User
    {
        public string Id { get; } = Guid.NewGuid().ToString();

        /// <summary>
        /// What the profile PATCHes sent, merged.
        /// </summary>
        public JsonObject Profile { get; set; } = new JsonObject();

        public EncryptionKeysInfo EncryptionKeys { get; set; }

        public string Hint { get; set; }

        public List<EmailInfo> Emails { get; } = new List<EmailInfo>();

        public List<MaskedEmailInfo> MaskedEmails { get; } = new List<MaskedEmailInfo>();

        public string DeviceCode { get; set; }

        public long DeviceCodeExpiresAt { get; set; }

        public HashSet<string> Platforms { get; } = new HashSet<string>();

        public string PushToken { get; set; }

        public List<JsonObject> Reports { get; } = new List<JsonObject>();

        public Dictionary<string, ServerSecret> Secrets { get; } = new Dictionary<string, ServerSecret>();

        public int Revision { get; set; }

        public Dictionary<string, string> ConfirmationCodes { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public HashSet<string> Confirmed { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Trimmed, lower-cased addresses.
        /// </summary>
        public HashSet<string> Monitored { get; } = new HashSet<string>();

        public long LastScanDate { get; set; }

        public List<CardInfo> Cards { get; } = new List<CardInfo>();
    }

    public sealed class CatalogBreach
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Domain { get; set; }

        public long BreachDate { get; set; }

        public string[] Emails { get; set; } = Array.Empty<string>();

        public string[] PasswordHashes { get; set; } = Array.Empty<string>();

        public bool Lists(string email)
        {
            return Emails.Contains(email.Trim(), StringComparer.OrdinalIgnoreCase);
        }
    }

    private sealed class DataFile
    {
        public KnowledgeBaseItem[] KnowledgeBase { get; set; }

        public CatalogBreach[] Breaches { get; set; }
    }
}
