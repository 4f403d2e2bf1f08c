/*
 * Groups seven string settings in an internal serializable struct. In a default instance every
 * field is null, not empty.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    internal struct CommConfigItem
    {
        internal string ReceivedCommand;
        internal string JobName;
        internal string OutputItem;
        internal string Outputtype;


        internal string NGRespond;
        internal string PrefixStr;
        internal string suffixStr;
    }
}
