using System;

namespace ZenviNo
{
    /// <summary>
    /// English and Chinese members coexist with separate numbers: Circle is 3 but 圆 is 11. Code
    /// comparing shapes must handle both, and InputRegion is last.
    /// </summary>
    [Serializable]
    public enum RegionType
    {
        AllImage,      // 整幅图像
        Rectangle1,
        Rectangle2, // 仿射矩形
        Circle,        // 圆
        Ellipse,       // 椭圆
        MultPoint,     // 多点
        Ring,          // 圆环
        Any,            // 任意图形
        整幅图像,
        矩形,
        仿射矩形,
        圆 ,        // 圆
        多点 ,     // 多点
        椭圆 ,       // 椭圆
        圆环,          // 圆环
        任意,            // 任意图形
        InputRegion

    }
}
