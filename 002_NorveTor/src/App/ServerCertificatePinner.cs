/*
 * Sets a process-wide TLS policy for ServicePointManager connections. The protocol set comes from
 * a constant, and a server certificate is accepted only when its public key string equals the
 * stored hex value. ConfigureTls affects only connections opened after it runs.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace App
{
    internal static class ServerCertificatePinner {

        private static readonly string _sPublicKeySSL1 = "3082010A0282010100A3FC3F33A9E5AA0E8361A1454C62513F8CB25DBD0BDE79B137C9CEB414E9ECE25BD375F89B7D24A0A842D36DF79BB846D564FDB29D59102F0D17EB2270529D40F5B51747CB30CDBD9B212103B146B67E7BA99A79F48406E6644F51823F0437566F8928FF05150E153B0A505583C0BC4D0B0102C12F40454D05A191F9D223EE28B3C6842F8EA4E7C92BC59E3E944F4765520955B94C983D866D9F6373D770A685D98FE1107C023388EDE21E190C5E7242B5F1FFE3088A41498214591FBF2297D7B3FD2F29F7664CE7ED2BDEB3B2746FFB029ACAC693A468BDD1F77BD301346AF9035DBCF87C64E24CBCD49FC8AB8B499C182EC472A9DF0C43A0ABEA5696CD888D490203010001";

        private static bool RemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // A null certificate yields null, which never equals the stored key, so it is
            // rejected.
            var pKeyString = certificate?.GetPublicKeyString();

            return ((_sPublicKeySSL1 == pKeyString));
        }

        public static void ConfigureTls() {
            ServicePointManager.SecurityProtocol = (SecurityProtocolType)ConstantProvider.c(911);
            ServicePointManager.ServerCertificateValidationCallback = RemoteCertificateValidationCallback;
        }
    }
}
