/*
 * Delegate that reports an int index together with a System.Threading.Tasks.TaskStatus.
 */
namespace ZenviNo
{
    public delegate void TaskState(int index, System.Threading.Tasks.TaskStatus status);
}
