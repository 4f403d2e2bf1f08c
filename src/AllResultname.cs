/*
 * Lists 43 result identifiers in groups that share a prefix before the letter a. Values are
 * implicit, running from 采集图像a图像 = 0 to 模板匹配a分数数组 = 42.
 */
namespace ZenviNo
{
    public enum AllResultname
    {
        /// <summary>
        /// Adding or reordering members shifts the numbers of every later member, so a value stored
        /// as an integer would then map to a different name.
        /// </summary>
        采集图像a图像,
        采集图像a图像宽度,
        采集图像a图像高度,
        点构造aX点坐标,
        点构造aY点坐标,
        点构造a点角度,
        点构造a点宽度,
        点点构建a中心X,
        点点构建a中心Y,
        点点构建a角度,
        点点构建a距离,
        创建ROIa图像,
        查找二维码a二维码集合,
        查找二维码a首个二维码,
        查找二维码a位置X,
        查找二维码a位置Y,
        查找二维码a角度,
        圆形测量a圆心X,
        圆形测量a圆心Y,
        圆形测量a半径,
        直线工具a起点X,
        直线工具a起点Y,
        直线工具a终点X,
        直线工具a终点Y,
        直线工具a角度,
        直线工具a中点X,
        直线工具a中点Y,
        预先处理a图像,
        线线构建a交点X,
        线线构建a交点Y,
        线线构建a夹角deg,
        线线构建a夹角rad,
        比例标定a比例数据,
        畸变标定a图像,
        模板匹配aX坐标,
        模板匹配aY坐标,
        模板匹配a角度Deg,
        模板匹配a分数,
        模板匹配a个数,
        模板匹配aX数组,
        模板匹配aY数组,
        模板匹配aDeg数组,
        模板匹配a分数数组
    }
}
