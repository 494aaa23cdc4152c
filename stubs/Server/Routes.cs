// Stands in for the app's web server, which cannot be had here: what each route does with the
// data file. Status codes are those the app tells apart: 400 wrong key on SignIn, 401 unknown
// token, 404 unknown login or file, 409 version conflict with the server's copy.
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace NorveTorServer
{
    /// <summary>
    /// Every route holds the lock on the store while it reads or changes it; stored files leave it
    /// only as copies, because a JsonObject is not safe to read from two threads.
    /// </summary>
    public class Routes
    {
        const string LoginTaken = "Cet identifiant est déjà utilisé.";
        const string LoginMissing = "Identifiant et mot de passe obligatoires.";

        readonly Store store;
        readonly string catalogue;

        public Routes(Store store, string catalogue)
        {
            this.store = store;
            this.catalogue = catalogue;
        }

        ServerData Data => store.Data;

        public IResult SignUp(SignInUpRequest body)
        {
            lock (store)
            {
                if (string.IsNullOrWhiteSpace(body?.login) || string.IsNullOrEmpty(body.key))
                    return Results.Json(new SignInUpReply(null, null, LoginMissing));
                if (FindAccount(body.login) != null || FindAccount(body.mail) != null)
                    return Results.Json(new SignInUpReply(null, null, LoginTaken));

                var entreprise = new Entreprise
                {
                    id = (Data.NextEntrepriseId++).ToString(),
                    nomEntreprise = body.login,
                    nbrUser = "1",
                    // No subscription is sold here: the enterprise's expiry date stays unset, so the
                    // app's subscription check (MainApp.IsSessionValid) is never passed by this server.
                };
                var user = new User
                {
                    id = Data.NextUserId++,
                    utilisat = body.login,
                    email = string.IsNullOrEmpty(body.mail) ? body.login : body.mail,
                    entreprise = entreprise.id,
                };
                var salt = RandomNumberGenerator.GetBytes(16);
                Data.Entreprises.Add(entreprise);
                Data.Accounts.Add(new Account { User = user, Salt = Convert.ToHexString(salt), Hash = HashKey(body.key, salt) });
                return Results.Json(new SignInUpReply(user.id.ToString(), NewToken(user), null));
            }
        }

        public IResult SignIn(SignInUpRequest body)
        {
            lock (store)
            {
                var account = FindAccount(body?.login);
                if (account == null || body.key == null ||
                    !CryptographicOperations.FixedTimeEquals(
                        Convert.FromHexString(account.Hash),
                        Convert.FromHexString(HashKey(body.key, Convert.FromHexString(account.Salt)))))
                    return Results.BadRequest();
                return Results.Json(new SignInUpReply(account.User.id.ToString(), NewToken(account.User), null));
            }
        }

        public IResult ForgotPassword(ForgotPasswordRequest body)
        {
            lock (store)
            {
                var account = FindAccount(body?.utilisat);
                if (account == null)
                    return Results.NotFound();
                Data.PasswordResets.Add(new PasswordReset(DateTime.UtcNow, account.User.id, body.utilisat));
                store.Save();
                return Results.Ok();
            }
        }

        public IResult GetDataPackage(TokenRequest body)
        {
            lock (store)
            {
                if (UserOf(body?.Token) == null)
                    return Results.Unauthorized();
            }
            return Results.Text(catalogue, "application/json; charset=utf-8");
        }

        public IResult GetListUsers(TokenRequest body)
        {
            lock (store)
            {
                var user = UserOf(body?.Token);
                if (user == null)
                    return Results.Unauthorized();
                var entreprise = Data.Entreprises.FirstOrDefault(e => e.id == user.entreprise);
                var users = Data.Accounts.Select(a => a.User).Where(u => u.entreprise == user.entreprise).ToList();
                return Results.Json(new UsersReply(entreprise, users));
            }
        }

        /// <summary>
        /// Files of the user's Entreprise changed after dateSyncro (ISO 8601, UTC when no zone is
        /// given), inactive ones included; all of them when dateSyncro is empty or not a date.
        /// </summary>
        public IResult GetListDossierClients(DossierListRequest body)
        {
            lock (store)
            {
                var user = UserOf(body?.Token);
                if (user == null)
                    return Results.Unauthorized();
                DateTime? since = DateTime.TryParse(body.dateSyncro, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var date) ? date : null;
                var files = Data.Dossiers
                    .Where(d => d.Entreprise == user.entreprise && (since == null || d.Changed > since))
                    .Select(d => d.DossierClient.DeepClone())
                    .ToList();
                return Results.Json(files);
            }
        }

        public IResult CreateDossierClient(DossierRequest body)
        {
            lock (store)
            {
                var user = UserOf(body?.Token);
                if (user == null)
                    return Results.Unauthorized();
                if (body.DossierClient == null)
                    return Results.BadRequest();
                var id = Data.NextDossierId++;
                var file = body.DossierClient;
                file["IdDossierClient"] = id;
                file["Version"] = 1;
                Data.Dossiers.Add(new StoredDossier { Entreprise = user.entreprise, Changed = DateTime.UtcNow, DossierClient = file });
                store.Save();
                return Results.Json(new CreateDossierReply(id, 1));
            }
        }

        /// <summary>
        /// Accepted only when the file carries the server's current Version; otherwise 409 with
        /// the server's copy as the first element of an array.
        /// </summary>
        public IResult UpdateDossierClient(DossierRequest body)
        {
            lock (store)
            {
                var user = UserOf(body?.Token);
                if (user == null)
                    return Results.Unauthorized();
                if (body.DossierClient == null)
                    return Results.BadRequest();
                var file = body.DossierClient;
                var stored = FindDossier(user, IntOf(file["IdDossierClient"]));
                if (stored == null)
                    return Results.NotFound();
                var version = IntOf(stored.DossierClient["Version"]);
                if (IntOf(file["Version"]) != version)
                    return Results.Json(new[] { stored.DossierClient.DeepClone() }, statusCode: StatusCodes.Status409Conflict);
                file["Version"] = version + 1;
                stored.DossierClient = file;
                stored.Changed = DateTime.UtcNow;
                store.Save();
                return Results.Json(new UpdateDossierReply(version + 1));
            }
        }

        public IResult GeneratePDF(GeneratePdfRequest body)
        {
            lock (store)
            {
                var user = UserOf(body?.Token);
                if (user == null)
                    return Results.Unauthorized();
                if (!int.TryParse(body.id, out var id) || FindDossier(user, id) == null)
                    return Results.NotFound();
                Data.PdfRequests.Add(new PdfRequest(DateTime.UtcNow, user.id, body.id, body.idUser, body.appVersion));
                store.Save();
                return Results.Ok();
            }
        }

        /// <summary>A login is matched against both the user name and the e-mail, ignoring case.</summary>
        Account FindAccount(string login)
        {
            if (string.IsNullOrWhiteSpace(login))
                return null;
            login = login.Trim();
            return Data.Accounts.FirstOrDefault(a =>
                string.Equals(a.User.utilisat, login, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(a.User.email, login, StringComparison.OrdinalIgnoreCase));
        }

        User UserOf(string token)
        {
            if (token == null || !Data.Tokens.TryGetValue(token, out var id))
                return null;
            return Data.Accounts.FirstOrDefault(a => a.User.id == id)?.User;
        }

        StoredDossier FindDossier(User user, int id) =>
            Data.Dossiers.FirstOrDefault(d => d.Entreprise == user.entreprise && IntOf(d.DossierClient["IdDossierClient"]) == id);

        /// <summary>Each sign-in opens a new session; the data file is saved here.</summary>
        string NewToken(User user)
        {
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
            Data.Tokens[token] = user.id;
            store.Save();
            return token;
        }

        static string HashKey(string key, byte[] salt) =>
            Convert.ToHexString(Rfc2898DeriveBytes.Pbkdf2(key, salt, 100_000, HashAlgorithmName.SHA256, 32));

        static int IntOf(JsonNode node) =>
            node is JsonValue value && value.TryGetValue(out int number) ? number : 0;
    }
}
