/*
 * Seven machine states with Description text, from WaitReset 0 through Alarm 6. Because WaitReset
 * comes first, it is the default for an unset field.
 */
using System;
using System.ComponentModel;

namespace ZenviNo
{
    [Serializable]
    public enum MachineRunStatu
    {
        [Description("复位(准备)")]
        WaitReset,
        [Description("停止")]
        Stop,
        [Description("暂停")]
        Pause,
        [Description("原点运行中")]
        Homing,
        [Description("待机")]
        WaitRun,
        [Description("运行中")]
        Running,
        [Description("警报")]
        Alarm
    }
}
