/*
 * Three message levels, Tip 0, Warn 1 and Error 2, each with Description text.
 */
using System;
using System.ComponentModel;

namespace ZenviNo
{
    [Serializable]
    public enum TipType
    {
        [Description("提示")]
        Tip,
        [Description("警告")]
        Warn,
        [Description("错误")]
        Error
    }
}
