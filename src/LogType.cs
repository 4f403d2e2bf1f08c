/*
 * Internal log categories. Comm is 0 and the default.
 */
namespace ZenviNo
{
    internal enum LogType
    {

        Comm,
        Error,
        Data,
        Operate


    }
}
