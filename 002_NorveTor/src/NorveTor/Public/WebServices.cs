using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using NorveTor.Xaml;
using Xamarin.Forms;
using Newtonsoft.Json;
using System.Linq;
using System.Threading.Tasks;
using static NorveTor.Public.Tools;

namespace NorveTor.Public
{
    /// <summary>
    /// Static facade over two Refit clients sharing one handler type but different base addresses;
    /// the catalogue, sign-in and customer-file calls go to the alternate address, only PDF
    /// generation goes to the release address.
    /// </summary>
    public class WebServices
    {
        static IWebServices webservicesVPS;
        static IWebServices webservicesDC;

        /// <summary>
        /// Lazily builds the client once and reuses it for every call; the check is not locked, so
        /// two first calls racing on different threads can each build a client, and the last
        /// assignment wins.
        /// </summary>
        static IWebServices webservices()
        {
            if (webservicesVPS == null)
            {
                webservicesVPS = RestService.For<IWebServices>(
                    new HttpClient(new HttpAPIHandlerRelease())
                    {
                        BaseAddress = new Uri(global::App.StringTable.ReleaseApiUrl),
                    }
                );
            }
            return webservicesVPS;
        }

        static IWebServices webservicesDossierClient()
        {
            if (webservicesDC == null)
            {
                webservicesDC = RestService.For<IWebServices>(
                    new HttpClient(new HttpAPIHandlerRelease())
                    {
                        BaseAddress = new Uri(global::App.StringTable.AlternateApiUrl),
                    }
                );
            }
            return webservicesDC;
        }

        #region SignInUp
        public class OutSignInUp
        {
            public string login;
            public string key;
            public string mail;
        }
        public class InSignInUp
        {
            public string idUser;
            public string token;
            public string error;
        }
        public static async Task<bool> SignInUp(bool isSignUp, string login, string key, string mail, MyContentPage mcp)
        {
            try
            {
                // Sign-up sends the mail address, sign-in sends only login and key; both come back
                // in the same shape.
                var token = isSignUp ?
                    await webservicesDossierClient().SignUp(new OutSignInUp() { login = login, key = key, mail = mail }) :
                    await webservicesDossierClient().SignIn(new OutSignInUp() { login = login, key = key });
                // A non-null error from the server is shown as-is and stops here, so no account is
                // stored and no data is loaded.
                if (token.error != null)
                {
                    await mcp.DisplayAlertAsync(R.Status, token.error, R.Ok);
                    return false;
                }
                // Data is loaded before the token is written to the account store.
                await Application.Current.MainPage.LoadData();

                var account = AccountStore.GetAccount();
                if (account == null)
                    account = new Xamarin.Auth.Account() { Username = login, };
                // Properties.Add throws if the key already exists, so an account reused from the
                // store that already holds these keys ends in the generic error branch below after
                // the data has been loaded.
                account.Properties.Add(global::App.StringTable.TokenPropertyKey, token.token);
                account.Properties.Add(global::App.StringTable.ConfigText22, global::App.StringTable.ConfigText30);
                account.Properties.Add(global::App.StringTable.ConfigText23, Constantes.CODE_VERSION);
                account.Properties.Add(global::App.StringTable.ConfigText24, Constantes.IDENTREPRISE_1);
                account.Properties.Add(global::App.StringTable.UserIdPropertyKey, token.idUser);
                AccountStore.Save(account, global::App.StringTable.AccountServiceId);

                return true;
            }
            catch (ApiException ex)
            {
                // On sign-in, a 400 reply is treated as a wrong login or password; on sign-up the
                // same status falls through to the generic error display.
                if (!isSignUp && ex.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    await mcp.DisplayAlertAsync(R.Status, R.LoginPasswordWrong, R.Ok);
                else
                    await mcp.DisplayErrorAsync(ex, null);
                return false;
            }
            catch (Exception ex)
            {
                await mcp.DisplayErrorAsync(ex, null);
                return false;
            }
        }
        #endregion
        #region ForgotPassword

        public class OutForgotPassword
        {
            public string utilisat;
            public bool isApp;
        }

        public static async Task ForgotPassword(ContentPage cp, string login)
        {
            // Exceptions are not caught here and reach the caller.
            await webservicesDossierClient().ForgotPassword(new OutForgotPassword() { utilisat = login, isApp = true });
        }
        #endregion
        #region Get Data Package
        public class OutGetDataPackage
        {
            public string Token;
        }

        public class InGetDataPackage
        {
            public List<AppareilBDD> appareils;
            public List<Conduit> conduits;
            public List<Marque> marques;
            public List<Accessoire> accessoires;
            public List<Caracteristique> caracteristiques;
            public List<Designation> designations;
        }


        /// <summary>
        /// Passes the stored application token; any API or network exception propagates to the
        /// caller.
        /// </summary>
        public static async Task<InGetDataPackage> getDataPackage()
        {
            var token = await webservicesDossierClient().GetDataPackage(
                new OutGetDataPackage()
                {
                    Token = ((App)Application.Current).Token,
                }
            );

            return token;
        }


        #endregion

        #region CRUD DossierClient
        public class OutCreateDossierClient
        {
            public string Token;
            public DossierClient DossierClient;
        }

        public class InCreateDossierClient
        {
            /// <summary>
            /// Required.Always makes deserialisation fail when the server omits the id or version,
            /// instead of leaving them at zero and saving zero as the server id.
            /// </summary>
            [JsonProperty(Required = Newtonsoft.Json.Required.Always)]
            public int IdDossierClient;
            [JsonProperty(Required = Newtonsoft.Json.Required.Always)]
            public int Version;
        }
        public static async Task<int> createDossierClient(DossierClient dc)
        {
            var idServer = dc.ID;
            var data = await webservicesDossierClient().CreateDossierClient(new OutCreateDossierClient()
            {
                Token = ((App)Application.Current).Token,
                DossierClient = dc,
            });
            // The file is saved with its server id before its answers and chapters are re-linked,
            // so Request.keyDC reads the updated record.
            dc.IdServerDC = data.IdDossierClient;
            dc.Version = data.Version;
            dc.save(true);

            // A null answer or chapter list is treated as empty so a file with no children still
            // completes.
            var reponses = Request.getReponses(dc) ?? Enumerable.Empty<Reponse>();
            foreach(var rep in reponses)
            {
                // Each child gets both the local key and the server id so later lookups work on
                // either side.
                rep.IdLocalDC = Request.keyDC(dc);
                rep.IdServerDC = data.IdDossierClient;
                rep.save(true);
            }
            var chapitres = Request.getChapitres(dc) ?? Enumerable.Empty<Chapitre>();
            foreach(var chapitre in chapitres)
            {
                chapitre.IdLocalDC = Request.keyDC(dc);
                chapitre.IdServerDC = data.IdDossierClient;
                chapitre.save(true, true, true);
            }
            // Returns the server id, not the local dc.ID.
            return data.IdDossierClient;
        }
        public class OutUpdateDossierClient
        {
            public string Token;
            public DossierClient DossierClient;
        }

        public class InUpdateDossierClient
        {
            [JsonProperty(Required = Newtonsoft.Json.Required.Always)]
            public int Version;
        }
        public static async Task<int> updateDossierClient(DossierClient dc)
        {
            var data = await webservicesDossierClient().UpdateDossierClient(new OutUpdateDossierClient()
            {
                Token = ((App)Application.Current).Token,
                DossierClient = dc
            });

            // Only the version changes locally; children are re-saved as they are, without
            // re-linking ids.
            dc.Version = data.Version;
            dc.save(true);

            var reponses = Request.getReponses(dc) ?? Enumerable.Empty<Reponse>();
            foreach (var rep in reponses)
                rep.save(true);
            var chapitres = Request.getChapitres(dc) ?? Enumerable.Empty<Chapitre>();
            foreach (var chapitre in chapitres)
                chapitre.save(true, true, true);
            return data.Version;
        }
        public class OutGetListDossierClients
        {
            public string Token;
            public string dateSyncro;
        }
        public static async Task<List<DossierClient>> getListDossierClients()
        {
            // Asks only for files changed since the last recorded sync date held by UserManager.
            var dt = UserManager.getLastDateSyncDossierClient ();
            var data = await webservicesDossierClient().GetListDossierClients(new OutGetListDossierClients()
            {
                Token = ((App)Application.Current).Token,
                dateSyncro = dt
            });

            return data;
        }
        public class InListDossierClients
        {
            [JsonProperty(Required = Newtonsoft.Json.Required.Always)]
            public List<DossierClient> DossierClients;
        }
        #endregion

        public class OutGetListUsers
        {
            public string Token;
        }

        public class InSelectUserPackage
        {
            public Entreprise Entreprise;
            public List<User> Users;
        }

        public static async Task<InSelectUserPackage> getListUsers()
        {
            var data = await webservicesDossierClient().GetListUsers(new OutGetListUsers()
            {
                Token = ((App)Application.Current).Token
            });

            return data;
        }
        #region GeneratePDF
        public class OutGeneratePDF
        {
            public string Token;
            public string id;
            public string idUser;
            public string appVersion;
        }
        /// <summary>
        /// The only call made against the release address; the server builds the report, nothing is
        /// returned.
        /// </summary>
        public static async Task generatePDF(string idDossier, string idUser, string appVersion)
        {
            await webservices().GeneratePDF(
                new OutGeneratePDF()
                {
                    Token = ((App)Application.Current).Token,
                    id = idDossier,
                    idUser = idUser,
                    appVersion = appVersion
                }
            );
        }

        #endregion
    }
}
