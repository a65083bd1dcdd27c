/*
 * Appends text lines to two log files in a fixed folder under the Desktop, one for saving messages
 * and one for errors with a timestamp.
 */
using System;
using System.IO;
namespace HEICConverter
{
    public class Log
    {
        public Log()
        {
        }
        /// <summary>
        /// Returns false instead of throwing on any failure. FileMode.Append creates the file but
        /// not its folder, so a missing folder makes every call return false.
        /// </summary>
        public static bool WriteLog(string strMessage)
        {
            try
            {
                FileStream fs = new FileStream(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "/TalsaTix/JFIFConverter/SavingLog.txt", FileMode.Append, System.IO.FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(strMessage);
                sw.Close();
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public static bool WriteErrorLog(string strMessage)
        {
            try
            {
                string strErrLog= Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                string strErrLogFile = "/TalsaTix/JFIFConverter/" + Constants.PRODUCTNAMEDIR + "ErrorLog.txt";
                FileStream fs = new FileStream(strErrLog + strErrLogFile, FileMode.Append, System.IO.FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                // Each line starts with the local time from DateTime.Now, formatted for the
                // current culture.
                sw.WriteLine(DateTime.Now.ToString() + " " + strMessage);
                sw.Close();
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
