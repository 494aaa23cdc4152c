// Stands in for the app's web server, which cannot be had here: its data, kept in one JSON file
// that is read once at start and rewritten whole (through a temporary file) after each change.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace NorveTorServer
{
    public class ServerData
    {
        public int NextUserId { get; set; } = 1;
        public int NextEntrepriseId { get; set; } = 1;
        public int NextDossierId { get; set; } = 1;
        public List<Entreprise> Entreprises { get; set; } = new();
        public List<Account> Accounts { get; set; } = new();
        /// <summary>Session token to user id.</summary>
        public Dictionary<string, int> Tokens { get; set; } = new();
        public List<StoredDossier> Dossiers { get; set; } = new();
        public List<PasswordReset> PasswordResets { get; set; } = new();
        public List<PdfRequest> PdfRequests { get; set; } = new();
    }

    /// <summary>A user with the salted PBKDF2 hash of its key; only User is ever sent.</summary>
    public class Account
    {
        public User User { get; set; }
        public string Salt { get; set; }
        public string Hash { get; set; }
    }

    /// <summary>A customer file of an Entreprise; Changed (UTC) is what dateSyncro is compared with.</summary>
    public class StoredDossier
    {
        public string Entreprise { get; set; }
        public DateTime Changed { get; set; }
        public JsonObject DossierClient { get; set; }
    }

    /// <summary>No mail can be sent from here, so the request is recorded.</summary>
    public record PasswordReset(DateTime At, int UserId, string utilisat);

    /// <summary>The report renderer is not rebuilt, so the request is recorded.</summary>
    public record PdfRequest(DateTime At, int UserId, string id, string idUser, string appVersion);

    public class Store
    {
        static readonly JsonSerializerOptions Options = new() { WriteIndented = true };

        readonly string path;

        public ServerData Data { get; }

        public Store(string path)
        {
            this.path = Path.GetFullPath(path);
            Data = File.Exists(this.path)
                ? JsonSerializer.Deserialize<ServerData>(File.ReadAllText(this.path), Options)
                : new ServerData();
        }

        /// <summary>Callers hold the lock on this Store while they change Data and save.</summary>
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var temporary = path + ".tmp";
            File.WriteAllText(temporary, JsonSerializer.Serialize(Data, Options));
            File.Move(temporary, path, true);
        }
    }
}
