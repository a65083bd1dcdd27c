/*
 * Holds the product's fixed strings and numbers as public static fields: display names, web links,
 * about-box text, config file and folder names, and the values used by the license check and
 * config encryption. They are static and not readonly, so code can reassign them at run time.
 */
using System;
namespace HEICConverter
{
    public class Constants
    {
        public Constants()
        {
        }

        public static string PRODUCTNAME = "TalsaTix JFIF Converter v1.0.2";
        public static string PRODUCTNAMEDEMO = "TalsaTix JFIF Converter v1.0.2 (Demo)";
        /// <summary>
        /// Used as the config folder name under the user profile, as part of the error log file
        /// name, and inside the config file's header line.
        /// </summary>
        public static string PRODUCTNAMEDIR = "JFIFConverter";
        public static string PRODUCTNAMEFORIMAGE1 = "TalsaTix JFIF Converter";
        public static string PRODUCTNAMEFORIMAGE2 = "CONVERTS JFIF AND JPG FILES";
        public static string FILEEXT = "jfif";
        public static string CONFIGFILE = "Config.plist";
        public static string WEBSITE = "https://www.vendor-site.example";
        public static string HELPURL = "https://www.vendor-site.example/jfif/converter/";
        public static string SUPPORTURL = "https://www.vendor-site.example/support.html";
        public static string BUYURL = "https://www.vendor-site.example/jfif/converter/";
        public static string ABOUTUS_VERSION = "TalsaTix JFIF Converter Version 1.0.2";
       
        public static string ABOUTUS_COPYRIGHT = "Copyright (C) 2022 TalsaTix";
        public static string ABOUTUS_TEXT3 = "";

        public static string SECURITY_KEY = "<SECURITY_KEY>";
        /// <summary>
        /// Used by ActivateLicDlg as the XOR value when deriving a license key from an email.
        /// </summary>
        public static int HASHCODE1 = 845;
        public static int HASHCODE2 = 680;

        public static string STANDARD_PRODUCTNAME = "TalsaTix JFIF Converter v1.0.2";
        public static string PRO_PRODUCTNAME = "TalsaTix JFIF Converter v1.0.2 (PRO)";
        /// <summary>
        /// Password from which Security.CreateKey derives the AES key for config entries. Changing
        /// it makes existing config files unreadable.
        /// </summary>
        public static string ENC_DEC_KEY = "<ENC_DEC_KEY>";
        public static string TAB3_TB_HELP_TEXT = "Thunderbird is not installed on this system. Converted messages will be stored in your selected destination path. Please select the desired destination.";
    }
}
