namespace ZenviNo
{
    public class ToolInfo
    {
        public string toolName;
    }
}
