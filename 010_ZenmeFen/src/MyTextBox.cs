/*
 * TextBox that shows DefaultText in light gray while empty. Entering clears the hint and turns the
 * text black; leaving with empty text puts the hint back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenmeFen
{
    /// <summary>
    /// 带提示文字的文本框：未输入时显示 DefaultText（浅灰色）
    /// </summary>
    public class MyTextBox : TextBox
    {
        private string _defaultText = string.Empty;

        public string DefaultText
        {
            get { return _defaultText; }
            set { _defaultText = value; }
        }

        protected override void OnEnter(EventArgs e)
        {
            // The text is cleared only when it exactly equals a non-empty hint; the color is reset
            // to black on every entry.
            if (Text == _defaultText && _defaultText.Length > 0) Text = string.Empty;
            ForeColor = Color.Black;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Whitespace-only text is not empty, so the hint is not restored for it.
            if (Text.Length == 0)
            {
                Text = _defaultText;
                ForeColor = Color.LightGray;
            }
            base.OnLeave(e);
        }
    }
}
