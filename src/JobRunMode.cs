/*
 * RunAfterCall is 0 and the default, and LoopRunAfterStart is 1.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public enum JobRunMode
    {

        RunAfterCall,//执行完成后结束

        LoopRunAfterStart//循环执行
    }
}
