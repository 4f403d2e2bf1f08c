/*
 * Eight kinds backed by int, numbered 0 to 7 starting from 检测范围.
 */
namespace ZenviNo
{
    public enum enMeasureROIType :int
    {
        检测范围 = 0, 检测点 , 检测结果 , 搜索范围 , 屏蔽范围 , 搜索方向 , 参考坐标系 , 文字显示 ,


    }
}
