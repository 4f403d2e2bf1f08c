/*
 * Four doubles: llinterpointx, llinterpointy, llinterpointdeg and llinterpointrag. All are zero by
 * default.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public struct LlintersectResult
    {
        public double llinterpointx;
        public double llinterpointy;
        public double llinterpointdeg;
        public double llinterpointrag;
    }
}
