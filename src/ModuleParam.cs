using System;

namespace ZenviNo
{
    [Serializable]
    public class ModuleParam
    {
        public string PluginName;
        public string ModuleName;
        public ToolType tooltype;
        public bool IsUse = true;
        public bool IsShow;
        public int ProjectID;
        public int ModuleEncode;
        public string ModuleRemarks;
        public int pIndex;
    }
}
