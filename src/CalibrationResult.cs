/*
 * Holds one HImage that binary serialization skips, leaving it null after deserialization.
 */
using HalconDotNet;
using System;

namespace ZenviNo
{
    [Serializable]
    public struct CalibrationResult
    {
        [NonSerializedAttribute]
        public HImage outputimage;
    }
}
