/*
 * Text prompt shared through one lazily built instance: showing it clears the confirm flag and
 * focuses the text box, and every close path, the title-bar close included, writes the static
 * input field, so callers read input once the form has closed.
 */
using System;
using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// 输入框：确定后 input 为输入的文字，取消或关闭时为空
    /// </summary>
    public partial class UI_IntputMessage : Form
    {
        private static UI_IntputMessage instance;
        /// <summary> 最近一次确定的输入，取消时为空 </summary>
        public static string input = string.Empty;
        private bool confirmed;

        public UI_IntputMessage()
        {
            InitializeComponent();
        }

        public static UI_IntputMessage Instance
        {
            get
            {
                // Close disposes a form that was opened with Show, so a disposed instance is
                // replaced rather than reused.
                if (instance == null || instance.IsDisposed)
                {
                    instance = new UI_IntputMessage();
                }
                return instance;
            }
        }

        /// <summary> 是否以密码方式显示输入 </summary>
        public bool passwordChar
        {
            get { return txt_input.UseSystemPasswordChar; }
            set { txt_input.UseSystemPasswordChar = value; }
        }

        private void UI_IntputMessage_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible) return;
            // This is reset on each show because closing after ShowDialog only hides the form, and
            // a stale true would turn a later cancel into a confirm.
            confirmed = false;
            ActiveControl = txt_input;
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            confirmed = true;
            Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void UI_IntputMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            input = confirmed ? txt_input.TextStr : string.Empty;
        }
    }
}
