/*
 * Finds a channels.ini file and loads the channel keys of one configured zone section, along with
 * the names of all sections. It first tries the directory of the configured program path,
 * optionally reached through a network host share, and falls back to the application's startup
 * directory. CheckChannel reports whether a file was found. When none was found, all three arrays
 * stay null.
 */
namespace FrrioTaskScheduler
{
    using MyLib.INI;
    using MyLib.Settings;
    using System;
    using System.IO;
    using System.Windows.Forms;

    internal class ClassFriioINI
    {
        private Settings Set;
        private string[] _CH_Name;
        private string[] _CH_Value;
        private string[] _Section;
        private string dirInfo = "";

        public ClassFriioINI(Settings s, string name)
        {
            try
            {
                Set = s;
                // Example: with path "C:\Tools\app.exe" and host "PC1", the directory becomes
                // "\\PC1\C\Tools", because the share prefix is added and the drive colon removed.
                // A host of "Default" or an empty host keeps the local directory.
                string friioDir = ((Set._SETTING_FRIIOPATH != null) && (Set._SETTING_FRIIOPATH != "")) ? new FileInfo(Set._SETTING_FRIIOPATH).DirectoryName : "";
                if ((name != "Default") && (name != ""))
                {
                    friioDir = "\\\\" + name + "\\" + friioDir;
                    friioDir = friioDir.Replace(":", "");
                }
                if (((Set._SETTING_FRIIOPATH != null) && (Set._SETTING_FRIIOPATH != "")) && File.Exists(friioDir + "\\channels.ini"))
                {
                    dirInfo = friioDir;
                }
                else if (File.Exists(Application.StartupPath + "\\channels.ini"))
                {
                    dirInfo = Application.StartupPath;
                }
                if (dirInfo != "")
                {
                    INI ini = new INI(dirInfo + "\\channels.ini");
                    _Section = ini.GetAllSection();
                    string[] keyArray = ini.GetAllKey(Set._SETTING_FRIIOZONE);
                    // Both arrays are sized before the check below, so a failed key read or an
                    // empty zone name leaves them with null elements rather than leaving them
                    // null.
                    _CH_Value = new string[keyArray.Length];
                    _CH_Name = new string[keyArray.Length];
                    // A first key of "Error" is treated as a failed read.
                    if (((keyArray.Length > 0) && (keyArray[0] != "Error")) && (Set._SETTING_FRIIOZONE != ""))
                    {
                        for (int i = 0; i < keyArray.Length; i++)
                        {
                            _CH_Value[i] = keyArray[i];
                            // Channel_Value receives each key and Channel_Name receives the text
                            // GetKeyWord returns for that key, so the two arrays pair up by index.
                            _CH_Name[i] = ini.GetKeyWord(Set._SETTING_FRIIOZONE, keyArray[i]);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public bool CheckChannel
        {
            get
            {
                if (dirInfo != "")
                {
                    return true;
                }
                return false;
            }
        }

        public string[] Channel_Value
        {
            get
            {
                return _CH_Value;
            }
        }

        public string[] Channel_Name
        {
            get
            {
                return _CH_Name;
            }
        }

        public string[] Section
        {
            get
            {
                return _Section;
            }
        }
    }
}
