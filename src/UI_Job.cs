using System;
using WeifenLuo.WinFormsUI.Docking;

namespace ZenviNo
{
    /// <summary>
    /// 流程窗体：每个流程一个标签页
    /// </summary>
    public partial class UI_Job : DockContent
    {
        private static UI_Job m_instance;

        public UI_Job()
        {
            InitializeComponent();
        }

        public static UI_Job M_instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new UI_Job();
                }
                return m_instance;
            }
        }

        private void btn_runOnce_Click(object sender, EventArgs e)
        {
            Cthread.RunCurJob();
        }

        private void btn_runLoop_Click(object sender, EventArgs e)
        {
            Cthread.RunJob();
        }
    }
}
