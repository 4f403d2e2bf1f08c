using System;

namespace ZenviNo
{
    /// <summary>
    /// 循环结束标记，与循环工具成对添加
    /// </summary>
    [Serializable]
    public class Cycletoolbase : ToolBase
    {
        public override bool ExeModule()
        {
            return true;
        }
    }
}
