using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
    /// <summary>
    /// 带提示文字的文本框：为空时以灰色显示 DefaultText，此时 TextStr 为空
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private string defaultText = string.Empty;
        private bool showingDefault;
        private Color textColor = Color.Black;

        /// <summary> 输入的文字（显示提示时为空） </summary>
        public string TextStr
        {
            get { return showingDefault ? string.Empty : Text; }
            set
            {
                Text = value;
                if (string.IsNullOrEmpty(value) && !Focused) ShowDefault();
            }
        }

        /// <summary> 为空时显示的灰色提示 </summary>
        public string DefaultText
        {
            get { return defaultText; }
            set
            {
                defaultText = value ?? string.Empty;
                if (showingDefault || Text.Length == 0) ShowDefault();
            }
        }

        private void ShowDefault()
        {
            base.Text = defaultText;
            ForeColor = Color.Gray;
            showingDefault = defaultText.Length > 0;
            if (!showingDefault) ForeColor = textColor;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (showingDefault && Text != defaultText)
            {
                showingDefault = false;
                ForeColor = textColor;
            }
            base.OnTextChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            if (showingDefault)
            {
                showingDefault = false;
                base.Text = string.Empty;
                ForeColor = textColor;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Text.Length == 0) ShowDefault();
            base.OnLeave(e);
        }
    }
}
