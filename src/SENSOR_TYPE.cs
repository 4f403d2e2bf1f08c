/*
 * Area is 0 and the default, and Line is 1. Both carry Description text.
 */
using System;
using System.ComponentModel;

namespace ZenviNo
{
    [Serializable]
    public enum SENSOR_TYPE
    {
        [Description("面阵相机")]
        Area,
        [Description("线阵相机")]
        Line,
    }
}
