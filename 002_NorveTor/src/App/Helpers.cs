/*
 * Static helpers used across the app: number parsing and rounding that follow the current culture,
 * small string and area calculations, device and version strings, a SHA-256 signature, opening
 * configured pages, and a two-step HTTP lookup of a client record. In the lookup,
 * GetDossierValueAsync first calls GetDossierNamesAsync, which builds its query with
 * BuildDossierQuery, to get two identifiers. It then sends those in a second request and rounds
 * the returned value with FormatParsedRounded. Both requests catch every failure and return null,
 * so callers must treat null as no result. The methods share no state.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NorveTor.Public;
using Plugin.VersionTracking;
using Xamarin.Forms;
using Plugin.DeviceInfo;
using System.IO;
using PCLCrypto;
using System.Xml.Linq;
using System.Reflection;

namespace App{
    ///Methodes statiques globales
    class Helpers
    {
        #region Conversions

        #region Conversion en double ou float

        /// <summary>
        /// Converts degrees to radians, e.g. 180 gives π and 45 gives about 0.785;
        /// ComputeSlopeLength relies on it before calling Math.Sin and Math.Tan.
        /// </summary>
        public static double ScaleAngle(double degrees)
        {
            return (2 * Math.PI * degrees) / 360;
        }

        public static float ParseFloatOrDefault(string text)
        {
            try
            {
                // float.Parse follows the current culture, so "1,5" is read as 1.5 under a French
                // culture, and an empty string throws FormatException and falls back to 0.
                return (float.Parse(text.Replace('?', '=')));
            }
            // No text (a record never answered) gives the default too.
            catch (Exception ex) when (ex is FormatException || ex is NullReferenceException){
                return 0;
            }
        }

        public static double ParseDoubleOrDefault(string text)
        {
            try
            {
                // Unlike ParseFloatOrDefault, a malformed value yields 1 here, and a null text
                // throws NullReferenceException out of Replace, which this catch does not handle.
                return double.Parse(text.Replace('?', '='));
            }
            catch (FormatException ex)
            {
                return 1;
            }
        }

        #endregion

        #region Conversion en double ou string suivant 2 chiffres après la virgule

        public static double RoundTo(double value ,int digits = 2)
        {
            // Math.Round with no MidpointRounding sends exact midpoints to the even neighbour;
            // e.g. 3.14159 with the default 2 digits gives 3.14.
            return Math.Round(value, digits);
        }

        public static string FormatRounded(double value, int digits = 2)
        {
            try
            {
                double rounded = RoundTo(value,digits); 
                // ToString uses the current culture, so 3.14 may come out as "3,14".
                return rounded.ToString();
            }
            catch (FormatException ex)
            {
                return "";
            }
        }

        public static string FormatParsedRounded(string text, int digits = 2)
        {
            // Parses with the current culture and has no catch, so null or non-numeric text throws
            // to the caller; GetDossierValueAsync calls it with 0 digits, turning "12.6" into
            // "13".
            return FormatRounded(double.Parse(text.Replace('?', '=')), digits);
        }

        #endregion
        #endregion

        #region outils de calcul

        //Inverser un string
        public static string ReverseString(string text)
        {

            // A null text throws NullReferenceException here, which also stops ComputeHashHex.
            char[] chars = text.ToCharArray();
            Array.Reverse(chars);

            return new string(chars);
        }

        //calcul surface ananss
        public static double ComputeSquareArea(int size)
        {
            // The 20d divisor forces floating-point division; e.g. size 40 gives side 2 and an
            // area of 2·2·2 = 8.
            var side = size / 20d;
            return 2 * side * side;
        }

        //calcul surface gouts homo
        public static double ComputeBlendedArea(int first, int second)
        {
            // The argument order does not matter because the larger and smaller values are picked
            // first.
            int max = Math.Max(first, second);
            int min = Math.Min(first, second);


            // For 10 and 4: 2·16/19 ≈ 1.68 plus (10−4)·4 = 24, about 25.68; the 2d makes the whole
            // expression double before the division by 19.
            return 2d * min * min / 19 + (max - min) * min;
        }

        //calcul nb depart d'un linéaire
        public static int RoundToInt(double length)
        {
            // Rounds length/1.4 to the nearest integer, midpoints to even; e.g. 7 gives 5 and 8
            // gives 5.71, which rounds to 6.
            return (int) Math.Round(length / 1.4);
        }

        //Mettre la première lettre d'un mot en Majuscule
        public static string CapitalizeFirst(string word)
        {
            // Null comes back as null; a one-character or empty word goes through ToUpper whole,
            // so "" stays "".
            if (word == null) return null;
            if (word.Length > 1)
            {
                // char.ToUpper uses the current culture; the rest of the word is left as it is, so
                // "pARIS" becomes "PARIS" and "paris" becomes "Paris".
                var first = char.ToUpper(word[0]);
                return first.ToString() + word.Substring(1);
            }
            return word.ToUpper();
        }

        //Mettre la première lettre d'un mot en minuscule
        public static string LowercaseFirst(string word)
        {
            if (word == null) return null;
            if (word.Length > 1)
            {
                // Mirror of CapitalizeFirst, with the same handling of null and short words.
                var first = char.ToLower(word[0]);
                return first.ToString() + word.Substring(1);
            }
            return word.ToLower();
        }
        #endregion

        public static string ReadEmbeddedResource(string resourceName)
        {

            // The name must be the full manifest resource name; if no resource matches, the stream
            // is null and the StreamReader constructor throws ArgumentNullException.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

            string result = "";

            // Disposing the reader also disposes the resource stream.
            using (StreamReader reader = new StreamReader(stream))
            {
                result = reader.ReadToEnd();
            }

            return result;
        }

        public static string GenerateUniqueId()
        {
            Guid id;
            // The loop retries until the Guid is not Guid.Empty; the result is the default
            // 36-character lowercase form with hyphens.
            do
            {
                Guid candidate = Guid.NewGuid();
                id = candidate;
            }
            while (id == Guid.Empty);
            return id.ToString();
        }

        public static string ComputeHashHex(string text)
        {
            // The text is reversed before hashing, so the digest is SHA-256 of the reversed UTF-8
            // bytes, not of the text as given.
            var reversed = ReverseString(text);

            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(reversed);

            var hasher = WinRTCrypto.HashAlgorithmProvider
                .OpenAlgorithm(HashAlgorithm.Sha256);

            var hashBytes = hasher.HashData(bytes);

            // BitConverter gives "AB-01-…"; removing the hyphens leaves 64 uppercase hex
            // characters for the 32-byte hash.
            return BitConverter.ToString(hashBytes)
                .Replace("-", "");
        }

        public static string BuildSignature(string key)
        {
            var device = DeviceLabels.Instance;
            // The signature depends on the key and on both device labels joined with "-", so a
            // change in either label changes the whole hash.
            return ComputeHashHex(key + "-" + device.GetTitle() + "-" + device.GetSubtitle());
        }

        public static string GetPlatformInfo()
        {
            return "Create: " + CrossDeviceInfo.Current.Platform + ":" + CrossDeviceInfo.Current.Version;
        }

        public static string GetDeviceDetails()
        {
            return
                "Device: " + CrossDeviceInfo.Current.Manufacturer + ":" + DeviceLabels.Instance.GetCaption() + " Idiom? " + CrossDeviceInfo.Current.Idiom +
                "physical? " + (CrossDeviceInfo.Current.IsDevice ? "true" : "false") + " Plugin: 1.51";
        }

        public static string GetAppVersionInfo()
        {
            return "App: " + StringTable.ConfigText27 + ":" + CrossVersionTracking.Current.CurrentBuild + " Plugin: 1.51";
        }

        #region Info / Aides / Tutoriels

        public static void OpenPrivacyPage()
        {
            // new Uri throws UriFormatException if the configured text is not an absolute URI;
            // Device.OpenUri then passes it to the platform.
            Device.OpenUri(new Uri(StringTable.ConfigText11));
        }

        
        public static void OpenTermsPage()
        {
            Device.OpenUri(new Uri(StringTable.ConfigText13));
        }

        

        #endregion

        #region Verrif Adresse

        public static string StripMarkup(string address)
        {
            // Removes each parenthesised part with the whitespace before it, so "12 RUE DU PORT
            // (BAT A)" becomes "12 RUE DU PORT". It then collapses double spaces in one pass and
            // deletes the case-sensitive pieces "1/2 ", "RESIDENCE" and "LE ".
            return System.Text.RegularExpressions.Regex.Replace(address, @"\s*\([^\)]*\)", string.Empty).Replace("  ", " ").Replace("1/2 ", "").Replace("RESIDENCE", "").Replace("LE ", "");
        }

        #endregion

        /// Outil qui permet de récuperer le lien verrifier pour l'homologation sans bloquer l'app
        /// et surtout sans faire planter l'app si y'a pas de connexion a internet ou pas de résultat pour le client
        public static async Task<string> GetDossierValueAsync(DossierClient dossierClient)
        {
            // A null here means the first lookup failed or found nothing, so no second request is
            // sent.
            string[] strings = await GetDossierNamesAsync(dossierClient);

            if (strings != null)
            {
                //On construit l'url de la page php qui va construire la réponse XML qui nous renvera les détails
                string url = string.Format("http://dossier.example/Application/VerificationAdresse.php?matricule={0}&interlocuteurID={1}&DQO={2}", strings[0], strings[1], StringTable.ConfigText17);

                try
                {
                    using (var client = new System.Net.Http.HttpClient())
                    {
                        // A new HttpClient is created and disposed for each call; any network, XML
                        // or missing-element error (a null Element gives NullReferenceException)
                        // reaches the catch below and the method returns null.
                        string response = await (await client.GetAsync(url)).Content.ReadAsStringAsync();
                        XDocument xdoc = XDocument.Parse(response);

                        // This response is read under a "Body" root, while GetDossierNamesAsync
                        // reads "Envelope".
                        if (xdoc.Element("Body").Element("Fault").Value.Equals("NOT_FOUND"))
                        {
                            // The value is parsed with the current culture and rounded to 0
                            // digits, so a non-numeric value throws and is also caught below.
                            return Helpers.FormatParsedRounded(xdoc.Element("Body").Element("VerificationResponse").Element("lien_verif").Value, 0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("YURBRBYUIERBYUI" + ex.StackTrace);
                }
            }

            return null;
        }

        public static async Task<string[]> GetDossierNamesAsync(DossierClient dossierClient)
        {
            // The query string is built from escaped client fields; the second parameter is a
            // configured value from StringTable.
            string url = string.Format("http://dossier.example/Application/RechercheClient.php?adresse={0}&DQO={1}", BuildDossierQuery(dossierClient), StringTable.ConfigText17);

            try
            {
                using (var client = new System.Net.Http.HttpClient())
                {
                    string response = await (await client.GetAsync(url)).Content.ReadAsStringAsync();
                    XDocument xdoc = XDocument.Parse(response);

                    if (xdoc.Element("Envelope").Element("Fault").Value.Equals("NOT_FOUND"))
                    {
                        XElement interlocuteur = xdoc.Element("Envelope").Element("VerificationResponse").Element("Client").Element("Interlocuteur");
                        XElement matricule = interlocuteur.Element("matricule");
                        XElement interlocuteurId = interlocuteur.Element("interlocuteurID");
                        // Index 0 holds the matricule and index 1 the interlocuteur ID;
                        // GetDossierValueAsync depends on this order.
                        return new string[] { matricule.Value, interlocuteurId.Value };
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("RechercheClient: " + ex.StackTrace);
            }

            return null;
        }

        public static string BuildDossierQuery(DossierClient dossierClient)
        {
            // Prenom and Nom are optional: each is added with a trailing comma only when present.
            // Adresse and Ville must be set, because escaping a null string or calling ToString on
            // a null Ville throws.
            string prenom = dossierClient.Prenom == null ? "" : Uri.EscapeUriString(dossierClient.Prenom) + ",";
            string nom = dossierClient.Nom == null ? "" : Uri.EscapeUriString(dossierClient.Nom) + ",";
            // E.g. Prenom "A", no Nom, Adresse "3 rue B" and Ville "C" give "A,3%20rue%20B,C";
            // spaces become %20 and the commas stay as they are.
            return prenom + nom + Uri.EscapeUriString(dossierClient.Adresse) + "," +
                   Uri.EscapeUriString(dossierClient.Ville.ToString());
        }

        public static double InterpolateLinear(double x0, double x1, double y0, double y1, double x)
        {
            double result;
            // Straight-line interpolation: x0=0, x1=10, y0=100, y1=200, x=2.5 gives 0.75·100 +
            // 0.25·200 = 125. An x outside [x0,x1] extrapolates, and x0 == x1 divides by zero,
            // giving NaN or infinity.
            result = ((x1 - x) / (x1 - x0)) * y0 + ((x - x0) / (x1 - x0)) * y1;
            return result;
        }

        /// <summary>
        /// Outil de formatage des coûts des chantiers.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static string FormatDecimalPair(string format, string first, string second = null)
        {
            if (format == null) return null;

            const string valeurManquante = "\u0001";

            string formatted;
            try
            {
                // First pass: missing values are replaced by the marker and present values by "",
                // so the marker survives only if the format actually uses a missing argument. E.g.
                // "{0} - {1}" with second null returns "", while "{0:0.00}" with second null goes
                // on.
                string firstText = first == null ? valeurManquante : "";
                string secondText = second == null ? valeurManquante : "";
                formatted = string.Format(format, firstText, secondText);
                if (formatted.Contains(valeurManquante)) return "";

                firstText = first != null ? first.Replace(",", ".") : null;
                secondText = second != null ? second.Replace(",", ".") : null;
                // Comma decimals become dots and are parsed invariantly; "12,5" becomes 12.5, and
                // a null string converts to 0. The output still follows the current culture, so
                // "{0:0.00}" can give "12,50".
                formatted = string.Format(format, Convert.ToDecimal(firstText, CultureInfo.InvariantCulture), Convert.ToDecimal(secondText, CultureInfo.InvariantCulture));
            }
            catch (FormatException)
            {
                // Text that is not a number, such as "1.234,5", which becomes "1.234.5", lands
                // here and is written raw.
                formatted = string.Format(format, first, second);
            }

            return formatted;
        }

        /// <summary>
        /// Permet de gérer la concurrence dans les méthodes avec Xamarin.Forms, en définissant au mieux
        /// la priorité d'exécution des threads en cas de traitement long. Un appel await RunOnUiThread d'une tâche
        /// mettra à jour le thread en premier lieu, pour soulager l'exécution de la boucle d'évènements.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public static Task RunOnMainThreadAsync(Action action)
        {
            var completion = new TaskCompletionSource<bool>();
            // The action is queued on the Xamarin.Forms main thread, and the returned task
            // finishes only after it runs; blocking the main thread on that task would keep it
            // from ever completing.
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                    completion.SetResult(true);
                }
                catch (Exception ex)
                {
                    // An exception from the action is stored in the task so it resurfaces at the
                    // caller's await instead of on the main thread.
                    completion.SetException(ex);
                }
            });

            return completion.Task;
        }

        /// <summary>
        /// Permet de gérer la concurrence dans les méthodes avec Xamarin.Forms, en définissant au mieux
        /// la priorité d'exécution des threads en cas de traitement long. Un appel await RunOnUiThread d'une tâche
        /// mettra à jour le thread en premier lieu, pour soulager l'exécution de la boucle d'évènements.
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        public static Task<bool> RunFuncOnMainThreadAsync(Func<bool> func)
        {
            var completion = new TaskCompletionSource<bool>();
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    var result = func();
                    // The function's return value becomes the task's result, so callers can await
                    // a decision made on the main thread.
                    completion.SetResult(result);
                }
                catch (Exception ex)
                {
                    completion.SetException(ex);
                }
            });

            return completion.Task;
        }

        /// <summary>
        /// Outil de formatage pour les textbox float
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string NormalizeDecimalSeparator(string text)
        {
            if (text == null) return null;

            // Turns every dot into a comma, e.g. "1.5" into "1,5"; this is the reverse of the
            // replacement FormatDecimalPair makes before parsing.
            return text.Replace(".", ",");
        }

        /// <summary>
        /// Outil qui calcul le retrait d'une gouttière par rapport à sa verticale car elle dépasse par définition, suivant sa pente
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static string ComputeSlopeLength(float offset, float length, float angle)
        {
            double radians = ScaleAngle(angle);

            // Computes offset + L/sin θ − L/tan θ, rounded to 2 digits. At 45° with offset 0 and
            // L=10: 14.142 − 10 gives "4.14". At 90° the tangent term is almost 0, leaving offset
            // + L. At 0° both terms are infinite and the result is "NaN".
            return FormatRounded(offset + length/Math.Sin(radians) - length/Math.Tan(radians));
        }
    } 
}
