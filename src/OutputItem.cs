/*
 * Holds a message and a time as strings plus a Color. The default Color is Color.Empty.
 */
using System.Drawing;

namespace ZenviNo
{
    public struct OutputItem
    {
        public string msg;//小写消息
        public string time;//输出时间
        public Color color;//字体颜色
    }
}
