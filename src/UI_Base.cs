using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// 工具设置窗体的基类，插件的设置窗体派生自它
    /// </summary>
    public class UI_Base : Form
    {
        public ToolBase ModuleObjBase;
    }
}
