/*
 * Lists image sources. FromDevice is 0 and is therefore the default.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public enum ImageSourceMode
    {

        FromDevice,
        FromFile,
        FromDirectory

    }
}
