/*
 * Three doubles, CircleX, CircleY and CircleR, each zero by default.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public struct FindCircleResult
    {
        public double CircleX;
        public double CircleY;
        public double CircleR;
    }
}
