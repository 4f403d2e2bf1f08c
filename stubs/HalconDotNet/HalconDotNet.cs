// Stand-in for HALCON's .NET runtime (halcondotnet.dll), a licensed library that no registry serves.
// It holds only the members VisionCore and its plug-ins call: an image read from a file, its size,
// and a window control that draws it. The other region and contour types carry no data.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HalconDotNet
{
    [Serializable]
    public class HObject
    {
    }

    /// <summary>An image read from a file; its bytes are kept, so it survives serialization.</summary>
    [Serializable]
    public class HImage : HObject
    {
        private readonly byte[] data;
        private readonly int width;
        private readonly int height;

        public HImage(string fileName)
        {
            data = File.ReadAllBytes(fileName);
            using (Bitmap bmp = ToBitmap())
            {
                width = bmp.Width;
                height = bmp.Height;
            }
        }

        public void GetImageSize(out int width, out int height)
        {
            width = this.width;
            height = this.height;
        }

        public Bitmap ToBitmap()
        {
            return new Bitmap(new MemoryStream(data));
        }
    }

    [Serializable]
    public class HRegion : HObject
    {
    }

    [Serializable]
    public class HXLD : HObject
    {
    }

    [Serializable]
    public class HXLDCont : HXLD
    {
    }

    [Serializable]
    public class HTuple
    {
    }

    /// <summary>The drawing surface of an HWindowControl.</summary>
    public class HWindow
    {
        private readonly HWindowControl owner;

        internal HWindow(HWindowControl owner)
        {
            this.owner = owner;
        }

        public void DispObj(HObject objectVal)
        {
            HImage image = objectVal as HImage;
            if (image == null) return;
            Bitmap bmp = image.ToBitmap();
            Image old = owner.Image;
            owner.Image = bmp;
            if (old != null) old.Dispose();
        }
    }

    public class HWindowControl : PictureBox
    {
        public HWindowControl()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
            BackColor = Color.Black;
            HalconWindow = new HWindow(this);
        }

        public HWindow HalconWindow { get; private set; }
    }
}
