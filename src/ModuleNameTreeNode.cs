using System.Collections.Generic;

namespace ZenviNo
{
    public class ModuleNameTreeNode
    {
        public string Name;
        public ModuleNameTreeNode Parent;
        public List<string> ChildList = new List<string>();

        public ModuleNameTreeNode(string name)
        {
            Name = name;
        }
    }
}
