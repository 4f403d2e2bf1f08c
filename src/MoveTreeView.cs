/*
 * NoMove is -1, so the zero default is ClientToServer, not NoMove.
 */
namespace ZenviNo
{
    public enum MoveTreeView
    {
        NoMove = -1,

        //左边树--->右边树
        ClientToServer=0,

        //右边树--->左边树
        ServerToClient=1
    }
}
