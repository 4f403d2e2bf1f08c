using System;

namespace ZenviNo
{
    /// <summary>
    /// 方案中的一台相机。本程序不带相机驱动，没有成员被读取。
    /// </summary>
    [Serializable]
    public class AcqDevice
    {
    }
}
