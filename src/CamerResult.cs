/*
 * Carries an image, its size and two paths. Only the size and paths survive binary serialization,
 * because the image is marked non-serialized.
 */
using HalconDotNet;
using System;
namespace ZenviNo
{
    [Serializable]
    public struct CamerResult
    {
        [NonSerializedAttribute]
        public HImage outputimage;
        public double ImageHeigt;
        public double ImageWidth;
        public string Imagepath;
        public string ImageFilePath;

    }
}
