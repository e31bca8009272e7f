/*
 * Main window of every version. The window loads the planners, the newest draw with its plan,
 * the history and the adverts through Login.HaoYunLaiApi, and counts down to the next draw.
 * Each version's subclass pins its lottery and supplies the title, the column widths, the number
 * badges and the advert pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using demo101.Control_From;
using Socket.DataPackRecive;

namespace demo101
{
    public abstract partial class MainForm : Form
    {
        public abstract int ListViewColumnWidth { get; }
        public abstract int ListViewColumnWidth2 { get; }

        public abstract string GetFromName();

        /// <summary>
        /// Shows the newest draw's numbers as badges starting at NumPoint.
        /// </summary>
        public abstract void SetLotteryNum(string[] point);

        protected abstract void HuangMaApiOnEventSoftAdLoadComPlention(List<Softad> data);

        /// <summary>
        /// Where the number badges start, in the header.
        /// </summary>
        protected Point NumPoint = new Point(220, 8);

        protected UserControl_MainFrom_Planner userControlMainFromPlanner;
        protected UserControl_MainFrom_Plan userControlMainFromPlan;
        protected PlanData planData;

        /// <summary>
        /// The current lottery's planners.
        /// </summary>
        private lotteryData lotteryData;

        private Popup_DrowDown plannerDrowDown;
        private UserControl_MainFrom_Planner plannerInDrowDown;

        /// <summary>
        /// Seconds to the next draw; -1 until the first draw arrives, 0 while polling for it.
        /// </summary>
        private int leftTime = -1;

        protected MainForm()
        {
            InitializeComponent();
            Text = GetFromName();
            planData = new PlanData(tbPlanData);
            listView1.Columns.Add("期号", ListViewColumnWidth);
            listView1.Columns.Add("开奖号码", ListViewColumnWidth2);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            LoadPlanner();
            LoadNewPlay();
            Login.HaoYunLaiApi.EventSoftAdLoadComPlention += HuangMaApiOnEventSoftAdLoadComPlention;
            Login.HaoYunLaiApi.GetSoftAd();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A closed window takes no more replies.
            Login.HaoYunLaiApi.EventPlannerLoadComPletion -= HuangMaApiOnEventPlannerLoadComPletion;
            Login.HaoYunLaiApi.EventNewPlayLoadComPletion -= HuangMaApiOnEventNewPlayLoadComPletion;
            Login.HaoYunLaiApi.EventHistoryPlayLoadComPletion -= HuangMaApiOnEventHistoryPlayLoadComPletion;
            Login.HaoYunLaiApi.EventSoftAdLoadComPlention -= HuangMaApiOnEventSoftAdLoadComPlention;
        }

        protected virtual void LoadPlanner()
        {
            Login.HaoYunLaiApi.EventPlannerLoadComPletion += HuangMaApiOnEventPlannerLoadComPletion;
            Login.HaoYunLaiApi.GetPlanner();
        }

        /// <summary>
        /// Makes the first planner of the lottery current and loads its plan and the draws.
        /// </summary>
        protected void HuangMaApiOnEventPlannerLoadComPletion(lotteryData data)
        {
            BeginInvoke(new Action(() =>
            {
                userControlMainFromPlanner = new UserControl_MainFrom_Planner(data);
                userControlMainFromPlanner.EventPlannerClick += UserControlMainFromPlannerOnEventPlannerClick;
                RefPlanUserControl(data.planer.First(), data);
                Login.HaoYunLaiApi.Phasecount = userControlMainFromPlan.BtNo;
                Login.HaoYunLaiApi.Planner = lbJiHuaYuan.Text;
                Login.HaoYunLaiApi.NewPlay(true);
                Login.HaoYunLaiApi.HistoryPlay();
            }));
        }

        protected void UserControlMainFromPlannerOnEventPlannerClick(plannerData planner)
        {
            plannerDrowDown?.Close();
            RefPlanUserControl(planner, lotteryData);
            planData.Dis();
            Login.HaoYunLaiApi.Phasecount = userControlMainFromPlan.BtNo;
            Login.HaoYunLaiApi.Planner = planner.name;
            Login.HaoYunLaiApi.NewPlay(true);
        }

        /// <summary>
        /// Shows the planner's name and puts a new phase-count control for it into panel1.
        /// </summary>
        protected void RefPlanUserControl(plannerData planner, lotteryData data)
        {
            lbJiHuaYuan.Text = planner.name;
            lotteryData = data;
            userControlMainFromPlan?.Dispose();
            userControlMainFromPlan = new UserControl_MainFrom_Plan(planner);
            panel1.Controls.Add(userControlMainFromPlan);
        }

        private void btPlannerDown_Click(object sender, EventArgs e)
        {
            if (userControlMainFromPlanner == null)
            {
                return;
            }
            // One popup for each planner list; Form111 and Form112 put in a new list on a switch.
            if (plannerInDrowDown != userControlMainFromPlanner)
            {
                plannerInDrowDown = userControlMainFromPlanner;
                plannerDrowDown = new Popup_DrowDown(userControlMainFromPlanner);
            }
            plannerDrowDown.Show(btPlannerDown, true);
        }

        protected virtual void LoadNewPlay()
        {
            Login.HaoYunLaiApi.EventNewPlayLoadComPletion += HuangMaApiOnEventNewPlayLoadComPletion;
            Login.HaoYunLaiApi.EventHistoryPlayLoadComPletion += HuangMaApiOnEventHistoryPlayLoadComPletion;
            timer1.Start();
        }

        private void HuangMaApiOnEventNewPlayLoadComPletion(newPlayData data)
        {
            BeginInvoke(new Action(() =>
            {
                if (leftTime == 0)
                {
                    // The new stage the countdown waited for: the history takes it too.
                    Login.HaoYunLaiApi.HistoryPlay();
                }
                leftTime = data.lefttime;
                ShowLeftTime();
                lbStage.Text = "第" + data.stage + "期";
                SetLotteryNum(data.num);
                planData.Show(data.plan);
            }));
        }

        private void HuangMaApiOnEventHistoryPlayLoadComPletion(List<historyData> data)
        {
            BeginInvoke(new Action(() =>
            {
                listView1.BeginUpdate();
                listView1.Items.Clear();
                foreach (historyData row in data)
                {
                    listView1.Items.Add(new ListViewItem(new[] { row.stage, string.Join(" ", row.num) }));
                }
                listView1.EndUpdate();
            }));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (leftTime > 0)
            {
                leftTime--;
                ShowLeftTime();
            }
            if (leftTime == 0)
            {
                // Once a second until the next stage is drawn.
                Login.HaoYunLaiApi.NewPlay(false);
            }
        }

        private void ShowLeftTime()
        {
            lbLeftTime.Text = TimeSpan.FromSeconds(leftTime).ToString(@"mm\:ss");
        }
    }

    /// <summary>
    /// The plan text shown in tbPlanData.
    /// </summary>
    public class PlanData
    {
        private readonly TextBox box;

        public PlanData(TextBox box)
        {
            this.box = box;
        }

        public void Show(string plan)
        {
            box.Text = plan;
        }

        /// <summary>
        /// Clears the plan, so that none of the former lottery or planner stays on screen.
        /// </summary>
        public void Dis()
        {
            box.Clear();
        }
    }
}
