/*
 * Holds the network host list and flag, which XmlSerializer saves to NetSetting.xml in the startup
 * directory by writing the public fields. LoadXml replaces this instance's fields with the file's
 * values. If reading fails, it uses a single "Default" host instead, which ClassFriioINI treats as
 * the local machine.
 */
namespace FrrioTaskScheduler
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class NetSetting
    {
        private static string sFileName;
        public ArrayList _SETTING_HOST_NAME = new ArrayList();
        public bool _SETTING_NETWORK;
        public string _DEFAULT_HOST_NAME;

        public NetSetting()
        {
            // This changes the working directory of the whole process. It runs for every instance,
            // including the one XmlSerializer creates while deserializing.
            Directory.SetCurrentDirectory(Application.StartupPath);
            sFileName = Environment.CurrentDirectory;
            sFileName += "\\NetSetting.xml";
        }

        public void SaveXml()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(NetSetting));
            var stream = new FileStream(sFileName, FileMode.Create);
            serializer.Serialize(stream, this);
            stream.Close();
        }

        public void LoadXml()
        {
            NetSetting setting = new NetSetting();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(NetSetting));
                using (var stream = new FileStream(sFileName, FileMode.Open))
                {
                    setting = (NetSetting)serializer.Deserialize(stream);
                }
            }
            catch
            {
                // Any failure, including a missing file, yields network off and one "Default"
                // host.
                setting._SETTING_NETWORK = false;
                setting._SETTING_HOST_NAME.Add("Default");
                setting._DEFAULT_HOST_NAME = "Default";
            }
            this._SETTING_HOST_NAME = setting._SETTING_HOST_NAME;
            this._SETTING_NETWORK = setting._SETTING_NETWORK;
            this._DEFAULT_HOST_NAME = setting._DEFAULT_HOST_NAME;
        }
    }
}
