/*
 * Entry IDs that other code compares with the keys of the settings files. ProgramLink.Run, for
 * one, checks for SCANNERANDCAMERAS to start that program with WOW64 file-system redirection off.
 */
namespace QualeNia.Model.SettingManagement
{
    /// <summary>
    /// エントリID. Values are upper case: entry IDs are compared ignoring case, and EntryDispObj
    /// looks its icons up by the upper-cased ID.
    /// </summary>
    public static class EntryID
    {
        public const string UNINSTALL = "UNINSTALL";
        public const string WEBCONNECT = "WEBCONNECT";
        public const string CREATIVECENTER = "CREATIVECENTER";
        public const string MYMIOURL = "MYMIOURL";
        public const string SPECIALSITEURL = "SPECIALSITEURL";
        public const string OMNIJOIN = "OMNIJOIN";
        public const string RENDATIXONLINE = "RENDATIXONLINE";
        public const string USERSGUIDE = "USERSGUIDE";
        public const string ONLINEREGISTRATION = "ONLINEREGISTRATION";
        public const string GENUINELINK = "GENUINELINK";
        public const string ONLINEFAQ = "ONLINEFAQ";
        public const string BSC_FINEREADER11PRO = "BSC_FINEREADER11PRO";
        public const string BSC_FINEREADER12SPRINT = "BSC_FINEREADER12SPRINT";
        public const string BSC_PDFTRANSFORMER = "BSC_PDFTRANSFORMER";
        public const string APPSLINK = "APPSLINK";
        public const string BSC_BRADMINLIGHT = "BSC_BRADMINLIGHT";
        public const string BSC_BRADMINPRO = "BSC_BRADMINPRO";
        public const string BSC_DDW = "BSC_DDW";
        public const string BSC_PAPERPORT14 = "BSC_PAPERPORT14";
        public const string BSC_PAGEMANAGER9 = "BSC_PAGEMANAGER9";
        public const string BSC_HOMEPAGEPRINT2 = "BSC_HOMEPAGEPRINT2";
        public const string BSC_BSANDWB = "BSC_BSANDWB";
        public const string BSC_IMAGEFOLIO = "BSC_IMAGEFOLIO";
        public const string BSC_ISISDRIVER = "BSC_ISISDRIVER";
        public const string BSC_BIZCARD6 = "BSC_BIZCARD6";
        public const string BSC_YMFILINGENTRY4 = "BSC_YMFILINGENTRY4";
        public const string BSC_POWERPDF = "BSC_POWERPDF";
        public const string REFERENCEGUIDE = "REFERENCEGUIDE";
        public const string EWS = "EWS";
        /// <summary>
        /// Matches the Open_Mobile_Link key, which the settings file gives the MobileLink kind with
        /// only arguments and no path.
        /// </summary>
        public const string OPEN_MOBILE_LINK = "OPEN_MOBILE_LINK";
        /// <summary>
        /// Matches the Download_Link key, read as a WebLink whose path is a URL.
        /// </summary>
        public const string DOWNLOAD_LINK = "DOWNLOAD_LINK";
        public const string ARTSPIRA = "ARTSPIRA";
        /// <summary>
        /// ProgramLink.Run compares against this ignoring case and wraps the process start in a
        /// Wow64Redirection.
        /// </summary>
        public const string SCANNERANDCAMERAS = "SCANNERANDCAMERAS";
        /// <summary>
        /// In the expected settings this entry sits alone in the IPS category, which MainViewModel
        /// shows with its IPS entry area.
        /// </summary>
        public const string IPSLINK = "IPSLINK";
    }
}
