/*
 * Lists link kinds. None is 0, so it is the default value.
 */
namespace ZenviNo
{
    public enum CommunicationType
    {
        None,
        Internet_Client,
        Internet_Sever,
        SerialPort,
        IO,

    }
}
