//------------------------------------------------------------------------------
// 资源类：每个图像都指向 Resources\blank.png（空白占位图）。
//------------------------------------------------------------------------------

namespace VisionCore.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("VisionCore.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Get(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap _02采集图像 { get { return Get("_02采集图像"); } }
        internal static Bitmap _03图像脚本 { get { return Get("_03图像脚本"); } }
        internal static Bitmap _04预先处理 { get { return Get("_04预先处理"); } }
        internal static Bitmap _05存储图像 { get { return Get("_05存储图像"); } }
        internal static Bitmap _06显示图像 { get { return Get("_06显示图像"); } }
        internal static Bitmap _08创建ROI { get { return Get("_08创建ROI"); } }
        internal static Bitmap _09查找二维码 { get { return Get("_09查找二维码"); } }
        internal static Bitmap _10圆形测量 { get { return Get("_10圆形测量"); } }
        internal static Bitmap _11直线工具 { get { return Get("_11直线工具"); } }
        internal static Bitmap _12直线拟合 { get { return Get("_12直线拟合"); } }
        internal static Bitmap _13模板匹配 { get { return Get("_13模板匹配"); } }
        internal static Bitmap _15标定板标定 { get { return Get("_15标定板标定"); } }
        internal static Bitmap _16测量标定 { get { return Get("_16测量标定"); } }
        internal static Bitmap _17比例标定 { get { return Get("_17比例标定"); } }
        internal static Bitmap _18畸变标定 { get { return Get("_18畸变标定"); } }
        internal static Bitmap _23点构造 { get { return Get("_23点构造"); } }
        internal static Bitmap _24点点构建 { get { return Get("_24点点构建"); } }
        internal static Bitmap _25线线构建 { get { return Get("_25线线构建"); } }
        internal static Bitmap _27_C_脚本 { get { return Get("_27_C_脚本"); } }
        internal static Bitmap _28_VB脚本 { get { return Get("_28_VB脚本"); } }
        internal static Bitmap _31输出集合 { get { return Get("_31输出集合"); } }
        internal static Bitmap _32保存数据 { get { return Get("_32保存数据"); } }
        internal static Bitmap _33数据显示 { get { return Get("_33数据显示"); } }
        internal static Bitmap _34延时工具 { get { return Get("_34延时工具"); } }
        internal static Bitmap 下拉图标 { get { return Get("下拉图标"); } }
        internal static Bitmap 删除方案1 { get { return Get("删除方案1"); } }
        internal static Bitmap 属性2 { get { return Get("属性2"); } }
        internal static Bitmap 新建方案2 { get { return Get("新建方案2"); } }
        internal static Bitmap 新建方案 { get { return Get("新建方案"); } }
        internal static Bitmap 保存 { get { return Get("保存"); } }
    }
}
