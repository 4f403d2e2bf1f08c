/*
 * Cancel is set to 0, so a default value means Cancel.
 */
namespace ZenviNo
{
    public enum ConfirmBoxResult
    {
        Cancel = 0,
        Yes,
        No
    }
}
