/*
 * Holds one HImage that binary serialization skips and leaves null.
 */
using HalconDotNet;
using System;

namespace ZenviNo
{
    [Serializable]
    public struct DistortionCalibResult
    {

        [NonSerializedAttribute]
        public HImage outputimage;
    }
}
