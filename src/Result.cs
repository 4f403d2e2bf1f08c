using System;
using System.Collections.Generic;

namespace ZenviNo
{
    /// <summary>
    /// The list fields default to null in a new struct and must be created before adding results.
    /// Copying the struct copies references, so two copies share the same lists. The caliper lists
    /// are expected to stay index-aligned.
    /// </summary>
    [Serializable]
    public struct Result
    {
        public double circleCenterDist;        // circle2 的圆心到 circle1 的距离
        public double innerCircleX;            // 内径工具的圆心 X
        public double innerCircleY;            // 内径工具的圆心 Y
        public double innerCircleRadius;       // 内径工具的半径
        public double outterCircleX;           // 外径工具的圆心 X
        public double outterCircleY;           // 外径工具的圆心 Y
        public double outterCircleRadius;      // 外径工具的半径
        public List<double> _lstRingWidth;     // 存储卡尺内所有结果
        public List<double> _lstStartX;        // 存储卡尺内所有结果的起始 X
        public List<double> _lstStartY;        // 存储卡尺内所有结果的起始 Y
        public List<double> _lstEndX;          // 存储卡尺内所有结果的终点 X
        public List<double> _lstEndY;          // 存储卡尺内所有结果的终点 Y
    }
}
