using System;

namespace ZenviNo
{
    /// <summary>
    /// The plane is stored as coefficients ax, by, cz and constant d alongside a reference
    /// position; flatness is kept with its extreme values and heights.
    /// </summary>
    [Serializable]
    public struct Plane_INFO
    {
        public double x;//位置参数 X
        public double y;//位置参数 Y
        public double z;//位置参数 Z 
        public double ax;//斜率参数 X
        public double by;//斜率参数 Y
        public double cz;//斜率参数 Z
        public double d;//常数
        public double Angle;//计算点面夹角度 
        public double xAn;//X角度
        public double yAn;//Y角度
        public double zAn;//Z角度
        public double Flat;//平整度
        public double MinFlat;//最小极值
        public double MaxFlat;//最大极值
        public double MinZ;//最小极值高度
        public double MaxZ;//最大极值高度
    }
}
