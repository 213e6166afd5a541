/*
 * Holds per-PC application settings as public fields and saves them as XML in the startup folder.
 * SetName must run first to pick the file. SaveXml writes the public fields through XmlSerializer.
 * LoadXml reads a Settings object and copies each public field onto this instance, so a field
 * added to the class is saved and loaded with no further code.
 */
namespace MyLib.Settings
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class Settings
    {
        private string sFileName;
        public ArrayList _SETTING_TASK = new ArrayList();
        public ArrayList _SETTING_IEPG = new ArrayList();
        public string _SETTING_FRIIOPATH = "";
        public string _SETTING_FRIIOZONE = "";
        public string _SETTING_USERNAME = "";
        public string _SETTING_PASSWORD = "";
        public string _COLUMN_BACK_COLOR = "FFF0F0F0";
        public string _COLUMN_FORE_COLOR = "FF000000";
        public string _GRID_BACK_COLOR = "FFFFFFFF";
        public string _GRID_ORDER = "Ascending";
        public int _SETTING_AUTO_REFRESH = 0;
        public int _SETTING_START_MARGIN = 0;
        public int _SETTING_END_MARGIN = 0;
        public int _SETTING_RECDELAY = 0;
        public int _FORM_WINDOWS_LOCATION_X = 100;
        public int _FORM_WINDOWS_LOCATION_Y = 100;
        public int _FORM_WINDOWS_SIZE_WIDTH = 910;
        public int _FORM_WINDOWS_SIZE_HEIGHT = 408;
        public int _COLUMN_HIGHT = 23;
        public int _GRID_HEIGHT = 21;
        public int _GRID_SORT_KEY = 1;
        public int _FRIIOVIEW_SIZE_WIDTH = 640;
        public int _FRIIOVIEW_SIZE_HEIGHT = 360;
        public int _DEFAULT_REC_TASK = 0;
        public int _DEFAULT_FRIIO_DEVICE = 0;
        public int[] _COLUMN_WIDTH = new int[] { 40, 110, 60, 170, 60, 80, 110, 80, 70, 60, 50 };
        public int[] _COLUMN_OLDER = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        public bool _SETTING_TASK_NOVIEW;
        public bool _SETTING_EDIT_IEPG;
        public bool _SETTING_AUTO_ADD_TIMESTAMP;
        public bool _SETTING_REC_DEVICE_ENABLE;
        public bool _SETTING_AUTO_ENTRY;
        public bool _DEFAULT_END_DAY;
        public bool _DEFAULT_END;
        public bool _DEFAULT_ERROR;
        public bool _DEFAULT_PREVIEW;
        public FormWindowState _FORM_WINDOWS_STATE = FormWindowState.Normal;

        // PCごとの設定ファイル名 ("Default"はこのPC)
        public void SetName(string name)
        {
            // For name "PC1" the file is Setting_PC1.xml in the startup folder.
            sFileName = Application.StartupPath + "\\Setting_" + name + ".xml";
        }

        public void SaveXml()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            // FileMode.Create replaces any existing file with the new contents.
            var stream = new FileStream(sFileName, FileMode.Create);
            serializer.Serialize(stream, this);
            stream.Close();
        }

        /// <summary>
        /// If the file is missing or cannot be deserialized, the defaults of a new Settings are
        /// used, with one default task line and one iEPG entry added. The values are copied field
        /// by field through reflection because a method cannot replace its own instance. GetFields
        /// returns public fields only, so the private sFileName keeps the name set by SetName.
        /// </summary>
        public void LoadXml()
        {
            Settings setting = new Settings();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                using (var stream = new FileStream(sFileName, FileMode.Open))
                {
                    setting = (Settings)serializer.Deserialize(stream);
                }
            }
            catch
            {
                setting._SETTING_TASK.Add("Friio,,FFFFFFFF,FF000000,FFC0C0C0,0,0,True,,,,,");
                setting._SETTING_IEPG.Add("FriioTaskScheduler," + Application.ExecutablePath);
            }
            foreach (FieldInfo fi in typeof(Settings).GetFields())
            {
                fi.SetValue(this, fi.GetValue(setting));
            }
        }
    }
}
