using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZenviNo
{
    /// <summary>
    /// 系统配置，保存在 Systempath\KinTai\Vision\Config\ 下。
    /// </summary>
    [Serializable]
    public class Configuration
    {
        /// <summary> 系统数据根目录，默认为程序所在目录 </summary>
        public static string Systempath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        public string ProgramTitle = "VisionCore";

        public List<string> toolname = new List<string>();

        internal List<CommConfigItem> L_communicationItemList = new List<CommConfigItem>();

        private static string ConfigPath
        {
            get { return Systempath + @"\KinTai\Vision\Config\Configuration.cfg"; }
        }

        public void Save()
        {
            try
            {
                Directory.CreateDirectory(Systempath + @"\KinTai\Vision\Config");
                IFormatter formatter = new BinaryFormatter();
                using (Stream stream = new FileStream(ConfigPath, FileMode.Create, FileAccess.Write))
                {
                    formatter.Serialize(stream, this);
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary> 读取配置，无配置文件时返回新配置 </summary>
        public static Configuration Load()
        {
            try
            {
                if (!File.Exists(ConfigPath)) return new Configuration();
                IFormatter formatter = new BinaryFormatter();
                using (Stream stream = new FileStream(ConfigPath, FileMode.Open, FileAccess.Read))
                {
                    return (Configuration)formatter.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
                return new Configuration();
            }
        }
    }
}
