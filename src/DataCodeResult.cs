/*
 * Holds a decoded string and its type along with a center row, column and angle. The region and
 * contour handles are non-serialized and come back null.
 */
using HalconDotNet;
using System;

namespace ZenviNo
{
    [Serializable]
    public struct DataCodeResult
    {
        public string ResultString;//存储二维码结果
        public string DatacodeType;//二维码类型
        [NonSerializedAttribute]
        public HRegion DataRegion;
        [NonSerializedAttribute]
        public HXLD DataXld;
        public double DataRow;//存储二维码中心数据行数
        public double DataCol;
        public double DataAngle;


    }
}
