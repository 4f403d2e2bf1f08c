/*
 * none is 0 and the default, and open is 1. Both have Description text.
 */
using System;
using System.ComponentModel;

namespace ZenviNo
{
    [Serializable]
    public enum openProject
    {
        [Description("新建项目")]
        none,
        [Description("打开项目")]
        open
    }
}
