/*
 * Holds an image, a region and an XLD contour. All three are non-serialized, so a deserialized
 * copy holds only nulls.
 */
using HalconDotNet;
using System;

namespace ZenviNo
{
    [Serializable]
    public struct HanlconEngineResult
    {
        [NonSerializedAttribute]
        public HImage outputimage;
        [NonSerializedAttribute]
        public HRegion outregion;
        [NonSerializedAttribute]
        public HXLDCont outxld;
    }
}
