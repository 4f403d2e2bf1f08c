/*
 * None is 0 and the default, RunOnce is 1 and RunCycle is 2.
 */
namespace ZenviNo
{
    public enum RunMode
    {

        None,
        RunOnce,
        RunCycle
    }
}
