/*
 * Holds row, column, angle, Socre and scale as doubles. The XLD contour is non-serialized and
 * comes back null.
 */
using HalconDotNet;
using System;

namespace ZenviNo
{
    [Serializable]
    public struct ShapeModelResult
    {
        public double Row;
        public double Col;
        public double Angle;
        public double Socre;
        public double Scale;

    //测试结果显示用
    [NonSerializedAttribute]
        public HXLD xLD;

    }
}
