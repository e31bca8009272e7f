/*
 * Window shared by several lotteries (ids "6", "107" and "108" are named here), with a drop-down
 * label for switching between them. The constructor enlarges the form, moves and shrinks inherited
 * controls, and adds the clickable label. Loading runs in two callbacks. The planner completion
 * stores every lottery's planner data and requests lottery ids. The lottery-id completion builds
 * the drop-down and shows the current lottery's data. Choosing another lottery updates the label,
 * both stored ids and the planner control, then asks the API for new and history draws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using demo101.Control_From;
using demo101.Properties;
using Socket.DataPackRecive;
using Tools;

namespace demo101.FromVersion
{
    class Form111 : MainForm
    {



        public List<Label> allLable = new List<Label>();
        private List<lotteryAndPlannerData> lotteryAndPlannerDatas;
        private Label lbLottey;

        public Form111()
        {
            GetLotteryText();
            // The form grows to 1200 by 718. Most header controls drop 30 px and the countdown
            // pair drops 15 px, which clears room for the lottery label added below.
            Size = new Size(1200, 718);
            
            BackgroundImage = Resources.MainFromBackGround111;


            lbStage.Location = new Point(lbStage.Location.X, lbStage.Location.Y + 30);
            lbLeftTime.Location = new Point(lbLeftTime.Location.X, lbLeftTime.Location.Y + 15);
            label4.Location = new Point(label4.Location.X, label4.Location.Y + 15);
            lbJiHuaYuan.Location = new Point(lbJiHuaYuan.Location.X, lbJiHuaYuan.Location.Y + 30);
            btPlannerDown.Location = new Point(btPlannerDown.Location.X, btPlannerDown.Location.Y + 30);
            panel1.Location = new Point(panel1.Location.X, panel1.Location.Y + 30);
            lbTip.Location = new Point(lbTip.Location.X, lbTip.Location.Y + 30);
            lbShare.Location = new Point(lbShare.Location.X, lbShare.Location.Y + 30);
            lbPushing.Location = new Point(lbPushing.Location.X, lbPushing.Location.Y + 30);

            tbPlanData.Location = new Point(tbPlanData.Location.X, tbPlanData.Location.Y);
            // The plan box and list view each lose 40 px of height, and web1 moves down 8 px and
            // loses 30 px. web2 moves up 40 px with its size unchanged.
            tbPlanData.Size = new Size(tbPlanData.Size.Width, tbPlanData.Size.Height - 40);


            listView1.Location = new Point(listView1.Location.X, listView1.Location.Y + 5);
            listView1.Size = new Size(listView1.Size.Width, listView1.Size.Height - 40);


            web1.Location = new Point(web1.Location.X, web1.Location.Y + 8);
            web1.Size = new Size(web1.Size.Width, web1.Size.Height - 30);


            web2.Location = new Point(web2.Location.X, web2.Location.Y - 40);
            web2.Size = new Size(web2.Size.Width, web2.Size.Height);

            // The label shows the first name only for id "6" and the second name for any other id.
            // Clicking it opens the lottery drop-down.
            lbLottey = new Label()
            {
                Location = new Point(540, 60),
                Size = new Size(185, 30),
                Text = UserConfig.LotteryId == "6" ? "老腾讯分分彩" : "新腾讯分分彩",
                BackColor = Color.Transparent,
                Font = new Font("微软雅黑", 12),
                TextAlign = ContentAlignment.MiddleCenter,
                Image = Resources.DropDown_down,
                ImageAlign = ContentAlignment.MiddleRight
            };
            lbLottey.Click += LbLottey_Click;
            Controls.Add(lbLottey);
        }

        /// <summary>
        /// Maps the ids "6", "107" and "108" to display names. Any other id is reset to "6" in both
        /// UserConfig and the API, and then the first name is returned.
        /// </summary>
        private string GetLotteryText()
        {
            string str = "";
            switch (UserConfig.LotteryId)
            {
                case "6":
                    str = "老腾讯分分彩";
                    break;
                case "107":
                    str = "德国pk10";
                    break;
                case "108":
                    str = "意大利pk10";
                    break;
                default:
                    str = "老腾讯分分彩";
                    UserConfig.LotteryId = "6";
                    Login.HaoYunLaiApi.lotteryId = "6";
                    break;
            }
            return str;
        }


      


        protected override void LoadPlanner()
        {
            // Hooked before base.LoadPlanner() so the completion handler is attached before the
            // load starts.
            Login.HaoYunLaiApi.EventPlannerLoadComPletion201 += HaoYunLaiApi_EventPlannerLoadComPletion201;
            base.LoadPlanner();
        }

        private void HaoYunLaiApi_EventPlannerLoadComPletion201(List<lotteryAndPlannerData> obj)
        {
            lotteryAndPlannerDatas = obj;
            // The list is stored before lottery ids are requested, so the lookup in the id handler
            // has data to search.
            Login.HaoYunLaiApi.EventLotteryIdLoadComPletion += HuangMaApi_EventLotteryIdLoadComPletion;
            Login.HaoYunLaiApi.GetLotteryId();
        }

        protected override void LoadNewPlay()
        {
            base.LoadNewPlay();
        }

        private void HuangMaApi_EventLotteryIdLoadComPletion(List<LotteryId> obj)
        {
            // The drop-down is built from the ids the API returned, and it reports a choice
            // through eventLotteryChange.
            UserControl_DrowDown_Lottery dorpDown_lottery = new UserControl_DrowDown_Lottery(obj);
            dorpDown_lottery.eventLotteryChange += DorwDown_eventLotteryChange;


            // The first view uses the entry for the current UserConfig.LotteryId from the list
            // stored by the planner callback.
            lotteryAndPlannerData lattery =
                lotteryAndPlannerDatas.Find(i => i.lotteryId == UserConfig.LotteryId);


            HuangMaApiOnEventPlannerLoadComPletion(lattery.lotteryData);

        }

        private void DorwDown_eventLotteryChange(string lotteryId, string name)
        {


            // Runs when the user picks an entry: the drop-down closes and the label takes the
            // chosen name.
            UserControl_DrowDown_Lottery.GetControl().Close();


            lbLottey.Text = name;


            lotteryAndPlannerData lattery =
                lotteryAndPlannerDatas.Find(a => a.lotteryId == lotteryId);


            // Both copies of the lottery id are updated together, the same pairing that
            // GetLotteryText keeps.
            Login.HaoYunLaiApi.lotteryId = lotteryId;
            UserConfig.LotteryId = lotteryId;

            if (userControlMainFromPlanner != null)
            {
                // The old planner control is detached from the click handler before it is
                // replaced, so it no longer raises that handler.
                userControlMainFromPlanner.EventPlannerClick -=
                    UserControlMainFromPlannerOnEventPlannerClick;
            }


            userControlMainFromPlanner = new UserControl_MainFrom_Planner(lattery.lotteryData);
            userControlMainFromPlanner.EventPlannerClick +=
                UserControlMainFromPlannerOnEventPlannerClick;



            // The first planner of the new lottery becomes the selection. planer must not be
            // empty, because First() throws on an empty sequence.
            RefPlanUserControl(lattery.lotteryData.planer.First(), lattery.lotteryData);


            planData.Dis();
            // The phase count and planner name are read from the current plan control and planner
            // label after the refresh. Then NewPlay(true) and HistoryPlay() reload the draws for
            // the new lottery.
            Login.HaoYunLaiApi.Phasecount = userControlMainFromPlan.BtNo;
            Login.HaoYunLaiApi.Planner = lbJiHuaYuan.Text;
            Login.HaoYunLaiApi.NewPlay(true);
            Login.HaoYunLaiApi.HistoryPlay();

        }

        private void LbLottey_Click(object sender, EventArgs e)
        {
            // Shows the drop-down returned by GetControl, anchored to the clicked label.
            UserControl_DrowDown_Lottery.GetControl().Show((Label)sender, true);
        }

        /// <summary>
        /// A narrower first column (90) and a wider second column (240) than in the single-lottery
        /// windows.
        /// </summary>
        public override int ListViewColumnWidth { get { return 90; } }
        public override int ListViewColumnWidth2 { get { return 240; } }

        public override string GetFromName()
        {
            return "好运来腾讯分分彩计划软件";
        }


        public override void SetLotteryNum(string[] point)
        {


            allLable.ForEach(i => i.Dispose());
            allLable.Clear();

            int x = 0;

            foreach (string s in point)
            {
                // Smaller 30 px badges placed 25 px below NumPoint to suit the moved header.
                Label label = new Label()
                {
                    Size = new Size(30, 30),
                    Location = new Point(NumPoint.X + x, NumPoint.Y + 25),
                    BackgroundImage = Resources.RedPoint,
                    BackgroundImageLayout = ImageLayout.Stretch,
                    BackColor = Color.Transparent,
                    Text = s,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font("宋体", 15),
                    ForeColor = Color.White,

                };


                // A 40 px step puts five numbers at X offsets 0, 40, 80, 120 and 160.
                x = x + 40;
                Controls.Add(label);
                allLable.Add(label);
            }

        }

        protected override void HuangMaApiOnEventSoftAdLoadComPlention(List<Softad> data)
        {

            this.BeginInvoke(new Action(() =>
            {
                if (data.Any())
                {
                    try
                    {
                        // "111.html" is appended to a non-empty first path; an empty or null path
                        // leaves web1 blank. If there is no second advert, the catch absorbs the
                        // error from data[1].
                        web1.Navigate(string.IsNullOrEmpty(data[0]?.imgpath ?? "") ? "" : data[0]?.imgpath + "111.html");
                        web2.Navigate(data[1]?.imgpath ?? "");
                    }
                    catch (Exception e)
                    {

                        // ignored
                    }

                }
            }));

        }
    }
}
