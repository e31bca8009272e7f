namespace demo101
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbStage = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbLeftTime = new System.Windows.Forms.Label();
            this.lbTip = new System.Windows.Forms.Label();
            this.lbJiHuaYuan = new System.Windows.Forms.Label();
            this.btPlannerDown = new System.Windows.Forms.Button();
            this.lbShare = new System.Windows.Forms.Label();
            this.lbPushing = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbPlanData = new System.Windows.Forms.TextBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.web1 = new System.Windows.Forms.WebBrowser();
            this.web2 = new System.Windows.Forms.WebBrowser();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbStage
            // 
            this.lbStage.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbStage.Location = new System.Drawing.Point(20, 15);
            this.lbStage.Name = "lbStage";
            this.lbStage.Size = new System.Drawing.Size(190, 30);
            this.lbStage.Text = "第 期";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(650, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 25);
            this.label4.Text = "距下期开奖：";
            // 
            // lbLeftTime
            // 
            this.lbLeftTime.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbLeftTime.ForeColor = System.Drawing.Color.Red;
            this.lbLeftTime.Location = new System.Drawing.Point(750, 16);
            this.lbLeftTime.Name = "lbLeftTime";
            this.lbLeftTime.Size = new System.Drawing.Size(80, 25);
            this.lbLeftTime.Text = "--:--";
            // 
            // lbTip
            // 
            this.lbTip.Location = new System.Drawing.Point(600, 65);
            this.lbTip.Name = "lbTip";
            this.lbTip.Size = new System.Drawing.Size(370, 20);
            this.lbTip.Text = "温馨提示：计划仅供参考，请理性购彩";
            // 
            // lbJiHuaYuan
            // 
            this.lbJiHuaYuan.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbJiHuaYuan.Location = new System.Drawing.Point(20, 100);
            this.lbJiHuaYuan.Name = "lbJiHuaYuan";
            this.lbJiHuaYuan.Size = new System.Drawing.Size(200, 30);
            // 
            // btPlannerDown
            // 
            this.btPlannerDown.Location = new System.Drawing.Point(225, 100);
            this.btPlannerDown.Name = "btPlannerDown";
            this.btPlannerDown.Size = new System.Drawing.Size(100, 30);
            this.btPlannerDown.Text = "选择计划员";
            this.btPlannerDown.Click += new System.EventHandler(this.btPlannerDown_Click);
            // 
            // lbShare
            // 
            this.lbShare.Location = new System.Drawing.Point(600, 95);
            this.lbShare.Name = "lbShare";
            this.lbShare.Size = new System.Drawing.Size(150, 20);
            this.lbShare.Text = "分享给好友";
            // 
            // lbPushing
            // 
            this.lbPushing.Location = new System.Drawing.Point(760, 95);
            this.lbPushing.Name = "lbPushing";
            this.lbPushing.Size = new System.Drawing.Size(150, 20);
            this.lbPushing.Text = "实时推送中";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(20, 140);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 36);
            // 
            // tbPlanData
            // 
            this.tbPlanData.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.tbPlanData.Location = new System.Drawing.Point(20, 215);
            this.tbPlanData.Multiline = true;
            this.tbPlanData.Name = "tbPlanData";
            this.tbPlanData.ReadOnly = true;
            this.tbPlanData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbPlanData.Size = new System.Drawing.Size(560, 320);
            // 
            // listView1
            // 
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(600, 150);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(370, 385);
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // web1
            // 
            this.web1.Location = new System.Drawing.Point(20, 545);
            this.web1.Name = "web1";
            this.web1.ScrollBarsEnabled = false;
            this.web1.Size = new System.Drawing.Size(560, 85);
            // 
            // web2
            // 
            this.web2.Location = new System.Drawing.Point(600, 545);
            this.web2.Name = "web2";
            this.web2.ScrollBarsEnabled = false;
            this.web2.Size = new System.Drawing.Size(370, 85);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MainForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(990, 645);
            this.Controls.Add(this.lbStage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbLeftTime);
            this.Controls.Add(this.lbTip);
            this.Controls.Add(this.lbJiHuaYuan);
            this.Controls.Add(this.btPlannerDown);
            this.Controls.Add(this.lbShare);
            this.Controls.Add(this.lbPushing);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbPlanData);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.web1);
            this.Controls.Add(this.web2);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.Label lbStage;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Label lbLeftTime;
        protected System.Windows.Forms.Label lbTip;
        protected System.Windows.Forms.Label lbJiHuaYuan;
        protected System.Windows.Forms.Button btPlannerDown;
        protected System.Windows.Forms.Label lbShare;
        protected System.Windows.Forms.Label lbPushing;
        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.TextBox tbPlanData;
        protected System.Windows.Forms.ListView listView1;
        protected System.Windows.Forms.WebBrowser web1;
        protected System.Windows.Forms.WebBrowser web2;
        private System.Windows.Forms.Timer timer1;
    }
}
