/*
 * Six roles with Description text, from 来宾 0 through 厂商 5. 来宾 is the default, and any numeric
 * comparison follows this declared order.
 */
using System;
using System.ComponentModel;

namespace ZenviNo
{
    [Serializable]
    public enum User
    {
        [Description("【来宾】")]
        来宾,
        [Description("【操作员】")]
        操作员,
        [Description("【调试员】")]
        调试员,
        [Description("【管理员】")]
        管理员,
        [Description("【calritix】")]
        calritix,
        [Description("【厂商】")]
        厂商


    }
}
