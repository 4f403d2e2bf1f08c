/*
 * Holds a single double, rationum, which is zero by default.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public struct RatioCalib
    {
        public double rationum;


    }
}
