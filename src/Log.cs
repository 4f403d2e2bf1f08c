using System;
using System.IO;

namespace ZenviNo
{
    /// <summary>
    /// 错误日志：按天写入 Systempath\KinTai\Vision\Log\ 下的文本文件，自身从不抛出异常。
    /// </summary>
    public static class Log
    {
        private static readonly object locker = new object();

        public static void SaveError(Exception ex)
        {
            try
            {
                string dir = Configuration.Systempath + @"\KinTai\Vision\Log\";
                lock (locker)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(dir + DateTime.Now.ToString("yyyyMMdd") + ".txt",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + ex + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
