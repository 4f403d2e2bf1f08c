using System;
using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// 确认框：是、否，直接关闭为取消
    /// </summary>
    public partial class UI_ConfirmBox : Form
    {
        private static UI_ConfirmBox instance;

        public ConfirmBoxResult Result = ConfirmBoxResult.Cancel;

        public UI_ConfirmBox()
        {
            InitializeComponent();
        }

        public static UI_ConfirmBox Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new UI_ConfirmBox();
                }
                return instance;
            }
        }

        private void UI_ConfirmBox_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) Result = ConfirmBoxResult.Cancel;
        }

        private void btn_yes_Click(object sender, EventArgs e)
        {
            Result = ConfirmBoxResult.Yes;
            Close();
        }

        private void btn_no_Click(object sender, EventArgs e)
        {
            Result = ConfirmBoxResult.No;
            Close();
        }
    }
}
