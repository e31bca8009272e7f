using System;
using System.Drawing;
using System.Windows.Forms;

namespace demo101.Control_From
{
    /// <summary>
    /// A drop-down list: one clickable entry per item, from the top down.
    /// </summary>
    public class UserControl_DrowDown : UserControl
    {
        protected void AddItem(string text, Action click)
        {
            Button bt = new Button()
            {
                Text = text,
                Location = new Point(0, Controls.Count * 32),
                Size = new Size(180, 32),
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.White
            };
            bt.Click += (sender, e) => click();
            Controls.Add(bt);
            Size = new Size(180, Controls.Count * 32);
        }
    }

    /// <summary>
    /// The popup that holds a drop-down list and opens under a control.
    /// </summary>
    public class Popup_DrowDown : ToolStripDropDown
    {
        public Popup_DrowDown(Control content)
        {
            Padding = Padding.Empty;
            Items.Add(new ToolStripControlHost(content)
            {
                AutoSize = false,
                Size = content.Size,
                Margin = Padding.Empty,
                Padding = Padding.Empty
            });
        }

        /// <summary>
        /// Opens under the anchor; with autoClose a click elsewhere closes it.
        /// </summary>
        public void Show(Control anchor, bool autoClose)
        {
            AutoClose = autoClose;
            Show(anchor, new Point(0, anchor.Height));
        }
    }
}
