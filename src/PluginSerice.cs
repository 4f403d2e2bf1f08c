using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// 插件服务：加载 Plugins\ 下的 Plugin.*.dll，登记其中的工具并加入工具箱
    /// </summary>
    public static class PluginSerice
    {
        public static Dictionary<string, PluginsInfo> s_PluginDic = new Dictionary<string, PluginsInfo>();

        public static void LoadPlugin()
        {
            string strInitPath = Path.Combine(Environment.CurrentDirectory, @"Plugins\");
            if (!Directory.Exists(strInitPath)) return;
            foreach (string dllPath in Directory.GetFiles(strInitPath, "Plugin.*.dll"))
            {
                try
                {
                    Type[] types = Assembly.LoadFrom(dllPath).GetTypes();
                    foreach (Type type in types.Where(t => t.IsSubclassOf(typeof(ToolBase)) && !t.IsAbstract))
                    {
                        DescriptionAttribute description = type.GetCustomAttribute<DescriptionAttribute>();
                        if (description == null) continue;
                        PluginsInfo info = new PluginsInfo();
                        info.Name = description.Description;
                        info.Category = type.GetCustomAttribute<CategoryAttribute>()?.Category;
                        info.ModuleObjType = type;
                        info.ModuleFormType = types.FirstOrDefault(t => t.IsSubclassOf(typeof(UI_Base)));
                        info.ModuleSunFormType = types.FirstOrDefault(t => t.IsSubclassOf(typeof(UI_Single)));
                        s_PluginDic[info.Name] = info;
                        foreach (TreeNode group in UI_Tool.M_instance.tvw_tools.Nodes)
                        {
                            if (group.Text == info.Category)
                                group.Nodes.Add(info.Name, info.Name, group.ImageIndex, group.ImageIndex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.SaveError(ex);
                }
            }
        }
    }
}
