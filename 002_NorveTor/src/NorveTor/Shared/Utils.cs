using System;
using System.Net.Sockets;
using NorveTor.Public;

namespace NorveTor.Shared
{
    /// <summary>
    /// What MainApp asks at start-up and after the users' download: whether the app's server can
    /// be reached, and the account type a company's subscription gives.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// True when the app's server (sign-in, catalogue, customer files) accepts a connection
        /// within a short wait; the start page then goes on without asking for a new sign-in.
        /// </summary>
        public static bool CheckConnection()
        {
            Uri server = new Uri(global::App.StringTable.AlternateApiUrl);
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    return client.ConnectAsync(server.Host, server.Port).Wait(TimeSpan.FromSeconds(2)) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The company's subscription (formule) is the account type of its users; a company
        /// without one keeps the type the sign-in gives (ConfigText30).
        /// </summary>
        public static string chiffreChaine(Entreprise entreprise)
        {
            if (string.IsNullOrEmpty(entreprise.formule))
                return global::App.StringTable.ConfigText30;
            return entreprise.formule;
        }
    }
}
