using System;

namespace ZenviNo
{
    /// <summary>
    /// 数据出队的缓存队列，以 流程名.工具名 登记到 Project.Instance.s_QueueDic
    /// </summary>
    [Serializable]
    public class DataOutTool
    {
        public DataOutTool(string name)
        {
            Project.Instance.s_QueueDic[name] = this;
        }
    }
}
