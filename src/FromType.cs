/*
 * Layout choices by image count, from OneImage 0 through NineImage 6. None is declared last as 7,
 * so the default value of this enum is OneImage, not None.
 */
using System;
using System.ComponentModel;

namespace ZenviNo
{
    [Serializable]
    public enum FromType
    {

        [Description("图像1个")]
        OneImage,
        [Description("图像2个")]
        TwoImage,
        [Description("图像3个")]
        ThreeImage,
        [Description("图像4个")]
        FourImage,
        [Description("图像6个横排")]
        SixImageo,
        [Description("图像6个竖排")]
        SixImaget,
        [Description("图像9个")]
        NineImage,

        [Description("空置")]
        None,
    }
}
