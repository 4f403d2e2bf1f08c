/*
 * Form base class that carries a public ToolBase reference for derived settings windows.
 */
using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// 工具简易设置窗体的基类，插件可派生自它
    /// </summary>
    public class UI_Single : Form
    {
        public ToolBase ModuleObjBase;
    }
}
