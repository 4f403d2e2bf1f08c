/*
 * RanToCompletion is 0, so a default value reads as finished, not Runing.
 */
namespace ZenviNo
{
    public enum JobRunStates
    {

        RanToCompletion,

        Runing

    }
}
