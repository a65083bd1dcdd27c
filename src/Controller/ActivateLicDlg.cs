/*
 * Checks an email address and license key typed by the user and, on a match, records the license
 * type in an encrypted config file under the user's home folder. ApplyButtonClick validates the
 * inputs, derives the expected key from the email through GetEncryptedEmail and GetMD5Hash, and
 * calls ActivateLic. ActivateLic writes the file with CreateNewConfigFileWithLicKey,
 * CreateConfigFile and AddEntryInToConfigFile. The config paths are only set in ViewWillAppear, so
 * the file methods rely on the view having appeared first. On success the dialog raises
 * HideActButton for its listeners and dismisses itself through Presentor; errors are shown in
 * alerts with numbered codes or written to the error log.
 */
using System;
using AppKit;
using Foundation;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace HEICConverter
{
    public partial class ActivateLicDlg : NSViewController
    {
        #region Private Variable
        //--------
        NSViewController _presentor;
        //--------
        string strConfigBasePath;
        /// <summary>
        /// Folder that holds the config files: the user profile folder plus
        /// Constants.PRODUCTNAMEDIR. CreateConfigFile, AddEntryInToConfigFile and
        /// ReadEntryFromConfigFile all resolve their file names against it.
        /// </summary>
        string CONFIGFILEPATH;
        /// <summary>
        /// Full path of the live config file, Constants.CONFIGFILE inside CONFIGFILEPATH.
        /// ActivateLic backs it up to this same path with ".bkp" appended.
        /// </summary>
        string CONFIGFILENAMEWITHPATH;
        #endregion

        /// <summary>
        /// Raised by RaiseHideActButton after a successful activation, with this dialog as sender
        /// and empty event arguments.
        /// </summary>
        public EventHandler HideActButton;
        /// <summary>
        /// Set by the presenting controller. Both the success path in ActivateLic and OKButtonClick
        /// dismiss the dialog through it.
        /// </summary>
        public NSViewController Presentor
        {
            get
            {
                return _presentor;
            }
            set
            {
                _presentor = value;
            }
        }

        #region Constructors

        // Called when created from unmanaged code
        public ActivateLicDlg(IntPtr handle) : base(handle)
        {
           
        }

        #endregion

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();
            try
            {
                ProdNameLabelText.StringValue = Constants.PRODUCTNAMEFORIMAGE1;
                View.Window.StandardWindowButton(NSWindowButton.CloseButton).Hidden = true;

                // The paths are built here rather than in the constructor, so config reads and
                // writes belong after the view has appeared. The live file ends up as
                // <profile>/<PRODUCTNAMEDIR>/<CONFIGFILE>.
                strConfigBasePath = Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                CONFIGFILEPATH = strConfigBasePath + "/" + Constants.PRODUCTNAMEDIR;
                CONFIGFILENAMEWITHPATH = CONFIGFILEPATH + "/" + Constants.CONFIGFILE;
            }
            catch (Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in ActivateLicDlg.ViewWillAppear");
            }
        }

        internal void RaiseHideActButton()
        {
            // With no subscriber the event is simply not raised.
            if (HideActButton != null)
            {
                HideActButton(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hashes the bytes with MD5 and formats each of the 16 hash bytes as two uppercase hex
        /// digits, giving a 32-character string; for example a byte of 10 becomes "0A". Any
        /// exception is logged and an empty string is returned, which GetEncryptedEmail treats as
        /// failure.
        /// </summary>
        public string GetMD5Hash(byte[] byteInput)
        {
            try
            {
                var MD5 = new MD5CryptoServiceProvider();
                byte[] hash = MD5.ComputeHash(byteInput);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    sb.Append(hash[i].ToString("X2"));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in ActivateLicDlg.GetHashByte");
                return "";
            }
        }

        /// <summary>
        /// Same as the byte overload, but the text is first encoded as ASCII, so characters outside
        /// ASCII are replaced before hashing and different non-ASCII strings can produce the same
        /// hash.
        /// </summary>
        public string GetMD5Hash(string strInput)
        {
            byte[] bytes;
            try
            {
                bytes = System.Text.Encoding.ASCII.GetBytes(strInput);

                var MD5 = new MD5CryptoServiceProvider();
                byte[] hash = MD5.ComputeHash(bytes);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    sb.Append(hash[i].ToString("X2"));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in ActivateLicDlg.GetHashStr");
                return "";
            }
        }
        /// <summary>
        /// Builds the license key expected for an email. Each UTF-16 character is XORed with
        /// iHashCode cast to char, so only its low 16 bits count. The result is encoded as UTF-8
        /// and hashed with GetMD5Hash. The key is uppercase hex, which is why ApplyButtonClick
        /// uppercases the entered key before comparing.
        /// </summary>
        public string GetEncryptedEmail(string strEmailAdd, int iHashCode)
        {
            int iEmailLen = strEmailAdd.Length;
            char[] chPlainStr = new char[iEmailLen];
            char chHashCode = (char)iHashCode;

            for (int iCounter = 0; iCounter < iEmailLen; iCounter++)
            {
                chPlainStr[iCounter] = (char)(strEmailAdd[iCounter] ^ chHashCode);
            }

            byte[] byteInput = System.Text.Encoding.UTF8.GetBytes(chPlainStr);
            String strHash = GetMD5Hash(byteInput);

            // An empty hash means GetMD5Hash failed. The user sees an alert, and because
            // ApplyButtonClick rejects an empty entered key, the empty return cannot match it.
            if (strHash.Length <= 0)
            {
                NSAlert nsMsg = new NSAlert
                {
                    AlertStyle = NSAlertStyle.Critical,
                    MessageText = "ErrorCode003: Error in product activation.",
                    Icon = NSImage.ImageNamed(NSImageName.Caution)
                };
                nsMsg.RunModal();
                return "";
            }

            return strHash;
        }

        #region USER CODE

        #region USER CODE for Activation

        /// <summary>
        /// Writes the activation record and then reports success. With no config file yet, it
        /// writes one directly. With an existing file, it first writes the new record to
        /// Config1.plist, then moves the current file to the .bkp name, then moves Config1.plist
        /// into the live path, so the previous file survives as a backup.
        /// </summary>
        public void ActivateLic(int iLicType)
        {
            NSAlert nsMsg;

           // Check in first config file
            if (!File.Exists(CONFIGFILENAMEWITHPATH))
            {
                // CreateNewConfigFileWithLicKey already shows its own alert on failure, so this
                // branch only stops before the success message.
                if (CreateNewConfigFileWithLicKey(Constants.CONFIGFILE, iLicType) == 1)
                {
                    return;
                }
            }
            else
            {
                   if (CreateNewConfigFileWithLicKey("Config1.plist" , iLicType) == 0)
                    {
                        try
                        {
                            // File.Move throws if the target exists, so any old backup is removed
                            // first. A failure to delete it is logged and ends activation without
                            // an alert.
                            if (File.Exists(CONFIGFILENAMEWITHPATH + ".bkp"))
                                File.Delete(CONFIGFILENAMEWITHPATH + ".bkp");
                        }
                        catch (Exception ex)
                        {
                            string strError = String.Format("{0} exception caught", ex);
                            Log.WriteErrorLog(" " + strError + " in ActivateLicDlg.Apply");
                            return;
                        }
                        // This move and the one below are outside a try block. An exception from
                        // either reaches ApplyButtonClick, which logs it.
                        File.Move(CONFIGFILENAMEWITHPATH, CONFIGFILENAMEWITHPATH + ".bkp");
                        // After a successful move the live path is free, so the new record is
                        // moved into it.
                        if (!File.Exists(CONFIGFILENAMEWITHPATH))
                            File.Move(CONFIGFILEPATH + "/Config1.plist", CONFIGFILENAMEWITHPATH);
                        else
                        {
                            try
                            {
                                // In this branch the live file still exists after the move, so it
                                // is deleted. A fresh config with the license type is then written
                                // directly in its place.
                                File.Delete(CONFIGFILENAMEWITHPATH);
                            }
                            catch (Exception ex)
                            {
                                string strError = String.Format("{0} exception caught", ex);

                            nsMsg = new NSAlert
                            {
                                AlertStyle = NSAlertStyle.Critical,
                                MessageText = "ErrorCode011: Error in product activation.",
                                Icon = NSImage.ImageNamed(NSImageName.Caution)
                            };
                            nsMsg.RunModal();
                            
                            return;
                        }
                                if (CreateNewConfigFileWithLicKey(Constants.CONFIGFILE, iLicType) != 0)
                                {
                                nsMsg = new NSAlert
                                {
                                    AlertStyle = NSAlertStyle.Critical,
                                    MessageText = "ErrorCode007: Error in product activation.",
                                    Icon = NSImage.ImageNamed(NSImageName.Caution)
                                };
                                nsMsg.RunModal();

                                return;
                                }
                        }
                    }
                }
            // Reached when none of the steps above returned early.
            nsMsg = new NSAlert
            {
                AlertStyle = NSAlertStyle.Informational,
                InformativeText = "Your product activation is successful.",
                MessageText = "Success",
                Icon = NSImage.ImageNamed(NSImageName.StatusAvailable)
            };
            nsMsg.RunModal();

            // HideActButton listeners run before the dialog is dismissed.
            RaiseHideActButton();
            Presentor.DismissViewController(this);

        }
        /// <summary>
        /// Creates strFile with its encrypted header line, then appends one encrypted "PType:n"
        /// entry. Returns 0 on success and 1 on failure, after showing alert 005 or 006 or logging
        /// an exception. For iLicType 2 the entry is "PType:2". A value other than 1, 2 or 3 leaves
        /// the data empty; Security.Encrypt then throws on it inside AddEntryInToConfigFile, which
        /// returns 1, so alert 006 is shown.
        /// </summary>
        public int CreateNewConfigFileWithLicKey(string strFile, int iLicType)
        {
            try
            {
                NSAlert nsMsg;

                // Create new Config File 
                if (CreateConfigFile(strFile) == 1)
                {
                    nsMsg = new NSAlert
                    {
                        AlertStyle = NSAlertStyle.Critical,
                        MessageText = "ErrorCode005: Error in product activation.",
                        Icon = NSImage.ImageNamed(NSImageName.Caution)
                    };
                    nsMsg.RunModal();
                    return 1;
                }

                // Add license type in new Config File
                string strData = "";
                if (iLicType == 1)
                {
                    strData = "PType:1";
                }
                if (iLicType == 2)
                {
                    strData = "PType:2";
                }
                else if (iLicType == 3)
                {
                    strData = "PType:3";
                }

                if (AddEntryInToConfigFile(strFile, strData) == 1)
                {
                    nsMsg = new NSAlert
                    {
                        AlertStyle = NSAlertStyle.Critical,
                        MessageText = "ErrorCode006: Error in product activation.",
                        Icon = NSImage.ImageNamed(NSImageName.Caution)
                    };
                    nsMsg.RunModal();
                    return 1;
                }
                return 0;

            }
            catch (Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in ActivateLicDlg.CreateNewConfigFileWithLicKey");
                return 1;
            }
        }

        #endregion

        #region USER CODE for file read/write
        /// <summary>
        /// Creates or overwrites the file in CONFIGFILEPATH, creating the folder if needed, and
        /// writes one encrypted header line built from PRODUCTNAMEDIR. FileMode.Create truncates an
        /// existing file, so any earlier entries in it are lost. Returns 0 on success, or 1 after
        /// logging an exception.
        /// </summary>
        public int CreateConfigFile(string strFileName)
        {
            try
            {
                if (!Directory.Exists(CONFIGFILEPATH))
                {
                    Directory.CreateDirectory(CONFIGFILEPATH);
                }

                FileStream fs = new FileStream(CONFIGFILEPATH + "/" + strFileName, FileMode.Create, System.IO.FileAccess.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);
                String strData = Security.Encrypt(Constants.PRODUCTNAMEDIR + " config File", Constants.ENC_DEC_KEY);
                sw.WriteLine(strData);
                sw.Close();
                fs.Close();
            }
            catch(Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in ActivateLicDlg.CConfig");
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Appends one encrypted line. FileMode.Append creates the file if it is missing, but not
        /// its folder. Each entry is encrypted with its own random IV, so equal entries produce
        /// different lines. Returns 0 or 1 like CreateConfigFile.
        /// </summary>
        public int AddEntryInToConfigFile(string strFileName, string strData)
        {
            try
            {
                FileStream fs = new FileStream(CONFIGFILEPATH + "/" + strFileName, FileMode.Append, System.IO.FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                String strEncData = Security.Encrypt(strData, Constants.ENC_DEC_KEY);
                sw.WriteLine(strEncData);
                sw.Close();
                fs.Close();
            }
            catch(Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in ActivateLicDlg.AConfig");
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Decrypts the file line by line and returns the text after the first decrypted line that
        /// contains strDataToRead. For a line "PType:2" and strDataToRead "PType:" it returns "2".
        /// Substring drops strDataToRead.Length characters from the start of the line, wherever the
        /// match was found. Returns an empty string if no line matches. On any exception, including
        /// a missing file or a line that fails to decrypt, it logs, shows an alert and returns "1".
        /// </summary>
        public string ReadEntryFromConfigFile(string strFileName, string strDataToRead)
        {
            string strData= "";

            try
            {
                FileStream fs = new FileStream(CONFIGFILEPATH + "/" + strFileName, FileMode.Open, System.IO.FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                string strLine;
                while ((strLine = sr.ReadLine()) != null)
                {
                    string strTemp = Security.Decrypt(strLine, Constants.ENC_DEC_KEY);
                    if (strTemp.Contains(strDataToRead))
                    {
                        strData = strTemp.Substring(strDataToRead.Length);
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in ActivateLicDlg.RConfig");

                var nsmsg = new NSAlert
                {
                    AlertStyle = NSAlertStyle.Critical,
                    Icon = NSImage.ImageNamed(NSImageName.Caution),
                    MessageText = "Product config file is missing. " + strError,
                };
                nsmsg.RunModal();
                strData = "1";
            }
            return strData;
        }
        #endregion

        #endregion

        /// <summary>
        /// Rejects an empty email or key with an alert. Otherwise it compares the uppercased key
        /// with the key derived from the email using Constants.HASHCODE1, and a match activates
        /// with license type 2. Whitespace is not trimmed, so it counts in both the email hash and
        /// the comparison.
        /// </summary>
        partial void ApplyButtonClick(NSObject sender)
        {
            NSAlert nsMsg;
            try
            {
                string strEmail = EmailText.StringValue;
                if (strEmail.Length <= 0)
                {
                    nsMsg = new NSAlert
                    {
                        AlertStyle = NSAlertStyle.Critical,
                        Icon = NSImage.ImageNamed(NSImageName.Caution),
                        InformativeText = "Email id is missing. Please enter Email id",
                        MessageText = "Details Missing"
                    };
                    nsMsg.RunModal();
                    return;
                }
                string strLic = LicText.StringValue;
                if (strLic.Length <= 0)
                {
                    nsMsg = new NSAlert
                    {
                        AlertStyle = NSAlertStyle.Critical,
                        Icon = NSImage.ImageNamed(NSImageName.Caution),
                        InformativeText = "License key is missing. Please enter License key.",
                        MessageText = "Details Missing"
                    };
                    nsMsg.RunModal();

                    return;
                }
                string strCheckLic = strLic.ToUpper();
                if (GetEncryptedEmail(strEmail, Constants.HASHCODE1) == strCheckLic)
                {
                    ActivateLic(2);
                }
                else
                {
                    nsMsg = new NSAlert
                    {
                        AlertStyle = NSAlertStyle.Critical,
                        Icon = NSImage.ImageNamed(NSImageName.Caution),
                        InformativeText = "Wrong Email id or License key. Please enter the correct details.",
                        MessageText = "Wrong Details"
                    };
                    nsMsg.RunModal();
                }
            }
            catch (Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in ActivateLicDlg.Apply1");
            }
        }
        /// <summary>
        /// Closes the dialog without activating.
        /// </summary>
        partial void OKButtonClick(NSObject sender)
        {
            Presentor.DismissViewController(this);
        }

	}
}
