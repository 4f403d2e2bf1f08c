/*
 * Four double fields, poin0tnum through poin3tnum, each zero in a default instance.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public struct OneDimensionalcalib
    {
        public double poin0tnum;
        public double poin1tnum;
        public double poin2tnum;
        public double poin3tnum;



    }
}
