/*
 * Holds four double fields, and a default instance has zero in each.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public struct CreatePointResult
    {
        public double pointx;
        public double pointy;
        public double pointa;
        public double pointz;

    }
}
