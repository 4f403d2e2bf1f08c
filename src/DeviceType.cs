/*
 * Lists four camera kinds, Basler 0 through MVVision 3. Each has a Description attribute that can
 * be read through reflection.
 */
using System;
using System.ComponentModel;

namespace ZenviNo
{
    [Serializable]
    public enum DeviceType
    {
        
        [Description("巴斯勒相机")]
       
        Basler,
        [Description("海康威视相机")]

        HKVision,
        [Description("海康威视相机(v2)")]

        DHVision,
        [Description("MV相机")]

        MVVision
    }
}
