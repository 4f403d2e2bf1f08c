/*
 * Gives each data kind an explicit number from 0 to 22, so stored values stay fixed even if
 * members are reordered. 所有 is 0 and is therefore the default value.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public enum DataType
    {
        所有 = 0,

        数值型 = 1,

        字符串 = 2,

        点2D = 3,

        点3D = 4,

        直线 = 5,

        Image=6,

        Int=7,

        Double = 8,

        String=9,

        Int数组=10,

        Double数组 = 11,

        String数组 = 12,

        Bool=13,

        Bool数组=14,

        区域=15,

        矩形=16,

        矩形数组 = 17,

        轮廓=18,

        轮廓数组=19,

        数值型数组 = 20,

        仿射变换 = 21,
        None = 22

    }
}
