/*
 * Busy is 0, so an unset value reads as Busy, not Free.
 */
namespace ZenviNo
{
    public enum RunState
    {

        Busy
    ,
        Free,
        RunComplete
    }
}
