/*
 * Three control kinds, Input 0, Link 1 and Both 2, each with Description text.
 */
using System.ComponentModel;

namespace VisionCore.Component
{
    public enum EControlType
    {
        [Description("输入")]
        Input, 
        [Description("显示")]
        Link,
        [Description("输入/显示")]
        Both
    }
}
