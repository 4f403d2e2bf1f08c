/*
 * Wraps one HImage that binary serialization skips, so it comes back null.
 */
using HalconDotNet;
using System;
namespace ZenviNo
{
    [Serializable]
    public struct CreateRoiResult
    {
        [NonSerializedAttribute]
        public HImage outputimage;
    }
}
