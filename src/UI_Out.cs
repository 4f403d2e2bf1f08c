/*
 * Output pane that lists timestamped, coloured messages; callers on any thread use OutputMsg or
 * its alias Output, which moves the row to the UI thread before AddItem appends it and scrolls to
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ZenviNo
{
    /// <summary>
    /// 输出窗体：按时间显示运行信息，可从流程线程调用
    /// </summary>
    public partial class UI_Out : DockContent
    {
        private static UI_Out m_instance;

        public UI_Out()
        {
            InitializeComponent();
        }

        public static UI_Out M_instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new UI_Out();
                }
                return m_instance;
            }
        }

        public void OutputMsg(string msg, Color color)
        {
            OutputItem item = new OutputItem();
            item.msg = msg;
            // The time is stamped on the caller's thread, so it records when the message was
            // produced, e.g. 14:03:07.250, not when the UI thread adds it.
            item.time = DateTime.Now.ToString("HH:mm:ss.fff");
            item.color = color;
            if (InvokeRequired)
            {
                // BeginInvoke posts the row without waiting, so a job thread does not block on the
                // UI thread.
                BeginInvoke(new Action<OutputItem>(AddItem), item);
                return;
            }
            AddItem(item);
        }

        public void Output(string msg, Color color)
        {
            OutputMsg(msg, color);
        }

        private void AddItem(OutputItem item)
        {
            try
            {
                ListViewItem lvi = new ListViewItem(new string[] { item.time, item.msg });
                lvi.ForeColor = item.color;
                lvw_out.Items.Add(lvi);
                lvi.EnsureVisible();
            }
            catch (Exception ex)
            {
                // A failure to add a row is logged rather than thrown back into the UI message
                // loop.
                Log.SaveError(ex);
            }
        }
    }
}
