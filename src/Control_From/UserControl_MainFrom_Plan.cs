/*
 * Builds a row of buttons, one per phase count of a planner, and tracks which one is pressed. The
 * constructor presses the first button without sending any request. A later click presses the
 * clicked button, copies its count into Login.HaoYunLaiApi.Phasecount and asks for the newest draw
 * again. MainForm reads BtNo right after building the control to seed the API's phase count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Socket.DataPackRecive;

namespace demo101.Control_From
{
    /// <summary>
    /// One button per phase count that the planner offers; BtNo is the pressed one's count.
    /// </summary>
    public class UserControl_MainFrom_Plan : UserControl
    {
        public int BtNo;

        public UserControl_MainFrom_Plan(plannerData planner)
        {
            Dock = DockStyle.Fill;
            foreach (int no in planner.phasecount)
            {
                Button bt = new Button()
                {
                    Text = no + "期计划",
                    Tag = no,
                    Location = new Point(Controls.Count * 100, 3),
                    Size = new Size(90, 30)
                };
                bt.Click += Bt_Click;
                Controls.Add(bt);
            }
            // The planner needs at least one phase count; with an empty list, Controls[0] throws.
            Press((Button)Controls[0]);
        }

        private void Bt_Click(object sender, EventArgs e)
        {
            Press((Button)sender);
            // This must come before NewPlay, because NewPlay builds its query from Phasecount.
            Login.HaoYunLaiApi.Phasecount = BtNo;
            Login.HaoYunLaiApi.NewPlay(true);
        }

        private void Press(Button pressed)
        {
            // Tag holds the boxed int count that the constructor stored.
            BtNo = (int)pressed.Tag;
            foreach (Button bt in Controls)
            {
                bt.BackColor = bt == pressed ? Color.OrangeRed : SystemColors.Control;
                bt.ForeColor = bt == pressed ? Color.White : SystemColors.ControlText;
            }
        }
    }
}
