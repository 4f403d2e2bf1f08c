/*
 * Holds one HImage that binary serialization skips, so it is null after deserialization.
 */
using HalconDotNet;
using System;

namespace ZenviNo
{
    [Serializable]
    public struct ImagepropreResult
    {

        [NonSerializedAttribute]
        public HImage outputimage;
    }
}
