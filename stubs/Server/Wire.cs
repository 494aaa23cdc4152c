// Stands in for the app's web server, which cannot be had here: the JSON bodies it reads and
// writes. Member names are the wire names the app's Newtonsoft DTOs use (WebServices.cs, User.cs,
// Entreprise.cs), so they are written exactly as the app spells them, case included.
using System.Text.Json.Nodes;

namespace NorveTorServer
{
    public record SignInUpRequest(string login, string key, string mail);
    public record SignInUpReply(string idUser, string token, string error);
    public record ForgotPasswordRequest(string utilisat, bool isApp);
    /// <summary>GetDataPackage and GetListUsers carry only the session token.</summary>
    public record TokenRequest(string Token);
    public record DossierListRequest(string Token, string dateSyncro);
    /// <summary>The customer file travels as it is: the server reads only IdDossierClient and Version.</summary>
    public record DossierRequest(string Token, JsonObject DossierClient);
    public record CreateDossierReply(int IdDossierClient, int Version);
    public record UpdateDossierReply(int Version);
    public record GeneratePdfRequest(string Token, string id, string idUser, string appVersion);
    public record UsersReply(Entreprise Entreprise, List<User> Users);

    public class Entreprise
    {
        public string id { get; set; }
        public string nomEntreprise { get; set; }
        public string formule { get; set; }
        public string nbrUser { get; set; }
        public DateTime dthExpiration { get; set; }
        public string actu { get; set; }
        public string media5 { get; set; }
    }

    public class User
    {
        public int id { get; set; }
        public string nom { get; set; }
        public string prenom { get; set; }
        public string utilisat { get; set; }
        public string email { get; set; }
        public string fonction { get; set; }
        /// <summary>The id of the user's Entreprise.</summary>
        public string entreprise { get; set; }
        public string option_tel { get; set; }
        public string option_decennale { get; set; }
        public string option_combustibles { get; set; }
        public string option_activiteEntreprise { get; set; }
    }
}
