namespace NorveTor.Public
{
    /// <summary>
    /// Texts of the sign-in replies (WebServices) and of the logout alert (ServicesPage).
    /// </summary>
    public static class R
    {
        public static string Status = "Statut";
        public static string Ok = "OK";
        public static string LoginPasswordWrong = "Identifiant ou mot de passe incorrect.";
        public static string TitleReset = "Réinitialisation";
    }

    /// <summary>
    /// Values stored in the account at sign-in (WebServices.SignInUp).
    /// </summary>
    public static class Constantes
    {
        /// <summary>
        /// Stored under ConfigText23, which LoadAccountProperties parses back as the selected
        /// customer file id: it must parse as an int, and 0 means no file is selected.
        /// </summary>
        public const string CODE_VERSION = "0";
        public const string IDENTREPRISE_1 = "1";
    }

    /// <summary>
    /// Where the app's embedded images are named from: each name is recursoPath followed by
    /// ".File.png".
    /// </summary>
    public class Ressources
    {
        public string recursoPath = "NorveTor.Ressources";
    }
}
