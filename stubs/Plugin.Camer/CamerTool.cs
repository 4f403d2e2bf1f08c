// Stand-in for the 采集图像 (image acquisition) tool plug-in: no camera driver is available, so it
// reads an image from a file or takes the next image of a folder, and fails when asked for a camera.
using HalconDotNet;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using ZenviNo;

namespace Plugin.Camer
{
    [Serializable]
    [Description("采集图像")]
    [Category("图像处理")]
    public class CamerTool : ToolBase
    {
        private static readonly string[] imageExtensions = { ".bmp", ".png", ".jpg", ".jpeg", ".tif", ".tiff" };

        /// <summary> 图像文件或文件夹路径 </summary>
        public string ImagePath = string.Empty;
        public CamerResult camerResult;
        /// <summary> 文件夹模式下下一张图像的序号 </summary>
        private int imageIndex;

        public override bool ExeModule()
        {
            try
            {
                string file;
                switch (imageSourceMode)
                {
                    case ImageSourceMode.FromFile:
                        if (!File.Exists(ImagePath)) return false;
                        file = ImagePath;
                        break;
                    case ImageSourceMode.FromDirectory:
                        if (!Directory.Exists(ImagePath)) return false;
                        string[] files = Directory.GetFiles(ImagePath)
                            .Where(f => imageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                            .OrderBy(f => f, StringComparer.Ordinal).ToArray();
                        if (files.Length == 0) return false;
                        file = files[imageIndex % files.Length];
                        imageIndex = (imageIndex + 1) % files.Length;
                        break;
                    default:
                        // 没有相机
                        return false;
                }
                HImage = new HImage(file);
                int width, height;
                HImage.GetImageSize(out width, out height);
                camerResult.outputimage = HImage;
                camerResult.ImageWidth = width;
                camerResult.ImageHeigt = height;
                camerResult.Imagepath = file;
                camerResult.ImageFilePath = ImagePath;
                Cthread job = Cthread.FindJobByName(jobName);
                job.AddOutPutParam(ModuleParam.ModuleName, "图像", DataType.Image.ToString(), HImage);
                job.AddOutPutParam(ModuleParam.ModuleName, "图像宽度", DataType.Int.ToString(), width);
                job.AddOutPutParam(ModuleParam.ModuleName, "图像高度", DataType.Int.ToString(), height);
                return true;
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
                return false;
            }
        }
    }
}
