/*
 * None is 0, and the five mirror and rotate options follow as 1 to 5.
 */
using HalconDotNet;
using System;

namespace ZenviNo
{
    [Serializable]
    public enum IMG_ADJUST { None = 0, 垂直镜像, 水平镜像, 顺时针90度, 逆时针90度, 旋转180度 };
}
