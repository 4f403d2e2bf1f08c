using System.Collections.Generic;

namespace ZenviNo
{
    public class ModuleNode
    {
        public ModuleParam ModuleParam;
        public int Hierarchy;
        public ModuleNode ParentModuleNode;
        public List<ModuleNode> Children = new List<ModuleNode>();

        public ModuleNode(ModuleParam moduleParam)
        {
            ModuleParam = moduleParam;
        }
    }
}
