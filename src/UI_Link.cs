/*
 * Read-only grid of linkable tools, bound to a public three-column DataTable that callers fill.
 */
using System.Data;
using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// 链接窗体：列出可链接的工具（流程、工具、说明）
    /// </summary>
    public partial class UI_Link : Form
    {
        private static UI_Link instance;

        public DataTable table = new DataTable();

        public UI_Link()
        {
            InitializeComponent();
            table.Columns.Add("流程");
            table.Columns.Add("工具");
            table.Columns.Add("说明");
            // The columns are added before binding so that the grid takes all three from the
            // table; rows added to the table later show up through the binding.
            dgv_link.DataSource = table;
        }

        public static UI_Link Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new UI_Link();
                }
                return instance;
            }
        }
    }
}
