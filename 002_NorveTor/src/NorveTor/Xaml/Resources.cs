using System.Collections.Generic;

namespace NorveTor.Xaml
{
    /// <summary>
    /// Texts of the welcome, tutorial, forgotten-password and login pages.
    /// </summary>
    public static class AppControls
    {
        /// <summary>{0} is the app's version.</summary>
        public static string TextWelcomeVersion = "Version {0}";
        public static string TextErrorTitle = "Erreur";
        public static string TextNeedToAcceptTerms = "Vous devez accepter les conditions générales d'utilisation pour continuer.";
        public static string TextButtonOk = "OK";
        public static string TextNeedValidEmailAddress = "Il faut saisir une adresse email valide.";
        public static string TextCanNotSendEmail = "Impossible d'envoyer l'email : cet identifiant est inconnu.";
        public static string TextButtonSkipTutorial = "Passer le tutoriel";
    }

    /// <summary>
    /// Message of a mandatory field left empty (DossierClientCreationPage).
    /// </summary>
    public class ValidationMessages
    {
        public static readonly ValidationMessages Instance = new ValidationMessages();
        public readonly string Message = "Veuillez renseigner ce champ obligatoire.";
    }

    /// <summary>
    /// Message of a customer file the server refused (DossierClientCreationPage).
    /// </summary>
    public class ApiErrorMessages
    {
        public static readonly ApiErrorMessages Instance = new ApiErrorMessages();
        public readonly string Message = "Le serveur a refusé l'enregistrement de ce dossier.";
    }

    /// <summary>
    /// Captions of the brand list's button (MarqueListPage).
    /// </summary>
    public static class GlobalVariables
    {
        public enum Layout
        {
            BUTTON_VALIDATE,
            BUTTON_ADD_BRAND,
        }

        public static readonly Dictionary<Layout, string> LAYOUT_BUTTONS = new Dictionary<Layout, string>
        {
            { Layout.BUTTON_VALIDATE, "Valider" },
            { Layout.BUTTON_ADD_BRAND, "Ajouter une marque" },
        };
    }

    /// <summary>
    /// The services page's header images, by file name (no such file ships with the app, so each
    /// shows blank), and the titles of its menu entries, which the page gives as each entry's
    /// title.
    /// </summary>
    public static class ImageConstants
    {
        public static string btnBack = "btnBack.png";
        public static string imgMenu = "imgMenu.png";
        public static string imgSaisie = "Saisie";
        public static string imgMotif = "Motif";
        public static string imgSaisieLibre = "Saisie libre";
        public static string imgParametres = "Paramètres";
        public static string imgClient = "Client";
    }

    /// <summary>
    /// App settings read by the pages. Not Forms9Patch.Droid.Settings, which MainActivity
    /// initialises.
    /// </summary>
    public static class Settings
    {
        /// <summary>When true, the answered-questions list shows each question's state.</summary>
        public static bool DebugMode = false;
        public static Public.Ressources Recurso = new Public.Ressources();
    }
}
