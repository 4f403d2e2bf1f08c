/*
 * Four window modes with Description text. None is 0, so an unset field defaults to it.
 */
using System;
using System.ComponentModel;

namespace ZenviNo
{
    [Serializable]
    public enum FormMode
    {

        [Description("空置")]
        None,
        [Description("用户窗口")]
        UserForm,
        [Description("视觉窗口")]
        VisionForm,
        [Description("运动窗口")]
        MotionForm,
    }
}
