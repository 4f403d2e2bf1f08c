/*
 * Four trigger modes with matching Description text. 内触发 is 0 and is therefore the default value.
 */
using System;
using System.ComponentModel;

namespace ZenviNo
{
    [Serializable]
    public enum TRIGGER_MODE
    {

        [Description("内触发")]
        内触发,
        [Description("软触发")]
        软触发,
        [Description("上升沿")]
        上升沿,//这里没有选择
        [Description("下降沿")]
        下降沿 //这里没有选择
    }
}
