using System;

namespace ZenviNo
{
    public class PluginsInfo
    {
        /// <summary> 工具名（如 采集图像） </summary>
        public string Name;
        /// <summary> 工具箱中的分组（如 图像处理） </summary>
        public string Category;
        public Type ModuleObjType;
        public Type ModuleFormType;
        public Type ModuleSunFormType;
    }
}
