/*
 * BasedShape is 0 and the default, and BasedGray is 1.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public enum MatchMode
    {
        BasedShape,//基于形状
        BasedGray,//基于灰度值
    }
}
