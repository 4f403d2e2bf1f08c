/*
 * Dialog that shows a job's ID and name in two read-only text boxes; the confirm button, which
 * Enter also triggers as AcceptButton, just closes it.
 */
using System;
using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// 流程属性：显示流程的ID和名称
    /// </summary>
    public partial class UI_JobInfo : Form
    {
        private static UI_JobInfo m_instance;

        public UI_JobInfo()
        {
            InitializeComponent();
        }

        public static UI_JobInfo M_instance
        {
            get
            {
                // A new dialog is built when Close has disposed the previous one.
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new UI_JobInfo();
                }
                return m_instance;
            }
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
