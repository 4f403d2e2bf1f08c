/*
 * Four sort orders, each with Description text. The first one, numbered 0, is the default.
 */
using System.ComponentModel;

namespace ZenviNo
{
    public enum SortMode
    {
        [Description("由上至下,由左至右")]
        从上至下且从左至右,

        [Description("由左至右,由上至下")]
        从左至右且从上至下,
        [Description("由上至下,由右至左")]
        从上至下且从右至左,
        [Description("由左至右,由下至上")]
        从左至右且从下至上,
    }
}
