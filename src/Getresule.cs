/*
 * Holds one HImage, Gimage, which binary serialization skips and leaves null.
 */
using HalconDotNet;
using System;

namespace ZenviNo
{
    [Serializable]
    public struct Getresule
    {
        [NonSerializedAttribute]
        public HImage Gimage;
    }
}
