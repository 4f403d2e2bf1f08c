/*
 * Seven doubles hold a line's start, end and middle row and column plus its angle. All of them are
 * zero by default.
 */
using System;


namespace ZenviNo
{
    [Serializable]
    public struct FindLineResult
    {
        public double LineStartRow;//存储直线起始点行坐标
        public double LineStartCol;//存储直线起始点列坐标
        public double LineEndtRow;//存储直线终点行坐标
        public double LineEndtCol;//存储直线终点列坐标
        public double LineCentroltRow;//存储直线中点行坐标
        public double LineCentroltCol;//存储直线中点列坐标
        public double LineAngle;//存储直线方向角度
    }
}
