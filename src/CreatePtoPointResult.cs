/*
 * Holds four double fields, each zero in a default instance.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public struct CreatePtoPointResult
    {
        public double CenterX;
        public double CenterY;
        public double CenterA;
        public double CenterD;
    }
}
