using System;

namespace App
{
    /// <summary>
    /// The app's configuration strings, keys and addresses; the obfuscator kept their values out
    /// of the repository. Each text is its own name; addresses point at this machine, the two API
    /// addresses at the NORVETOR_API_URL setting.
    /// </summary>
    public static class StringTable
    {
        /// <summary>
        /// Build flavours: a flavour other than the default sets the account type at start-up.
        /// </summary>
        public enum BitFlags
        {
            Bit4 = 1 << 4,
            Bit5 = 1 << 5,
            Bit6 = 1 << 6,
            Bit7 = 1 << 7,
        }

        /// <summary>
        /// This build: no flavour, so the account type stays the one stored at sign-in, and below
        /// 2, so no debug keys are shown.
        /// </summary>
        public const BitFlags DefaultFlags = 0;

        /// <summary>
        /// Synchronisations allowed per day.
        /// </summary>
        public const int ConfigCount = 3;

        /// <summary>
        /// Days until the reminder is due again.
        /// </summary>
        public const int ConfigNumber = 7;

        private const string ApiUrlSetting = "NORVETOR_API_URL";
        private const string DefaultApiUrl = "http://127.0.0.1:5080/";
        private const string LocalSite = "http://127.0.0.1/";

        public static readonly string ReleaseApiUrl = Environment.GetEnvironmentVariable(ApiUrlSetting) ?? DefaultApiUrl;
        public static readonly string AlternateApiUrl = ReleaseApiUrl;

        // The app's name, and the service its accounts are stored under.
        public const string ConfigText1 = "ConfigText1";
        public const string AccountServiceId = ConfigText1;

        public const string ConfigText4 = LocalSite + "ConfigText4";
        public const string ConfigText5 = "ConfigText5";
        public const string ConfigText6 = "ConfigText6";
        public const string ConfigText7 = LocalSite + "ConfigText7";
        public const string ConfigText8 = LocalSite + "ConfigText8";
        public const string ConfigText9 = LocalSite + "ConfigText9";
        public const string ConfigText10 = "ConfigText10";
        public const string ConfigText11 = LocalSite + "ConfigText11";
        public const string ConfigText12 = "ConfigText12";
        public const string ConfigText13 = LocalSite + "ConfigText13";
        public const string ConfigText14 = "ConfigText14";
        public const string ConfigText16 = LocalSite + "ConfigText16";
        public const string ConfigText17 = "ConfigText17";
        // Name of the local database file.
        public const string ConfigText18 = "ConfigText18";
        public const string ConfigText19 = "ConfigText19";

        // Account property keys: the token is written under TokenPropertyKey and read back under
        // ConfigText21; the user id is written under UserIdPropertyKey and read back under ConfigText25.
        public const string ConfigText21 = "ConfigText21";
        public const string TokenPropertyKey = ConfigText21;
        public const string UserIdPropertyKey = ConfigText25;
        public const string ConfigText22 = "ConfigText22";
        public const string ConfigText23 = "ConfigText23";
        public const string ConfigText24 = "ConfigText24";
        public const string ConfigText25 = "ConfigText25";
        public const string ConfigText26 = "ConfigText26";
        public const string ConfigText27 = "ConfigText27";
        public const string ConfigText28 = "ConfigText28";
        public const string ConfigText29 = "ConfigText29";

        // Account types and their labels.
        public const string ConfigText30 = "ConfigText30";
        public const string ConfigText31 = "ConfigText31";
        public const string ConfigText32 = "ConfigText32";
        public const string ConfigText33 = "ConfigText33";
        public const string ConfigText34 = "ConfigText34";
        public const string ConfigText35 = "ConfigText35";
        public const string ConfigText36 = "ConfigText36";
        public const string ConfigText37 = "ConfigText37";
        public const string ConfigText38 = "ConfigText38";
        public const string ConfigText39 = "ConfigText39";
        public const string ConfigText40 = "ConfigText40";

        // Licence key of the label package.
        public const string ConfigText41 = "ConfigText41";
    }
}
