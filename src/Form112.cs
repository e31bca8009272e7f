/*
 * Multi-lottery window for ids "104", "107" and "108", with a clickable label that opens a
 * drop-down to switch lottery. The constructor resizes the form, shifts and shrinks inherited
 * controls, and creates the label, whose text comes from GetLotteryText. Two API callbacks run in
 * order. The planner completion keeps every lottery's planner data and requests ids. The id
 * completion builds the drop-down and shows the current lottery. A switch rewrites the stored ids,
 * rebuilds the planner control and requests new and history draws.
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
    class Form112 : MainForm
    {


        public List<Label> allLable = new List<Label>();
        private List<lotteryAndPlannerData> lotteryAndPlannerDatas;
        private Label lbLottey;

        public Form112()
        {
            // Enlarges the form to 1200 by 718 and drops the header controls by 30 px, or 15 px
            // for the countdown pair, to fit the label added below.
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
            // The plan box and list view shrink by 40 px, web1 moves down 8 px and shrinks by 30
            // px, and web2 moves up 40 px.
            tbPlanData.Size = new Size(tbPlanData.Size.Width, tbPlanData.Size.Height - 40);


            listView1.Location = new Point(listView1.Location.X, listView1.Location.Y + 5);
            listView1.Size = new Size(listView1.Size.Width, listView1.Size.Height - 40);


            web1.Location = new Point(web1.Location.X, web1.Location.Y + 8);
            web1.Size = new Size(web1.Size.Width, web1.Size.Height - 30);


            web2.Location = new Point(web2.Location.X, web2.Location.Y - 40);
            web2.Size = new Size(web2.Size.Width, web2.Size.Height);





            // Calling GetLotteryText here also resets an unrecognised UserConfig.LotteryId to
            // "104" before any data is loaded, so the label and the stored id agree from the
            // start.
            lbLottey = new Label()
            {
                Location = new Point(540, 60),
                Size = new Size(185, 30),
                Text = GetLotteryText(),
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
        /// Recognises "104", "107" and "108". Anything else falls back to "104", which is written
        /// to both UserConfig and the API.
        /// </summary>
        private string GetLotteryText()
        {
            string str = "";
            switch (UserConfig.LotteryId)
            {
                case "104":
                    str = "分分急速赛车";
                    break;
                case "107":
                    str = "德国pk10";
                    break;
                case "108":
                    str = "意大利pk10";
                    break;
                default:
                    str = "分分急速赛车";
                    UserConfig.LotteryId = "104";
                    Login.HaoYunLaiApi.lotteryId = "104";
                    break;
            }
            return str;
        }




        protected override void LoadPlanner()
        {
            // Subscribed ahead of base.LoadPlanner() so the completion handler is in place before
            // loading starts.
            Login.HaoYunLaiApi.EventPlannerLoadComPletion201 += HaoYunLaiApi_EventPlannerLoadComPletion201;
            base.LoadPlanner();
        }

        private void HaoYunLaiApi_EventPlannerLoadComPletion201(List<lotteryAndPlannerData> obj)
        {
            // The planner list is saved before lottery ids are requested, because the id handler
            // looks entries up in it.
            lotteryAndPlannerDatas = obj;
            Login.HaoYunLaiApi.EventLotteryIdLoadComPletion += HuangMaApi_EventLotteryIdLoadComPletion;
            Login.HaoYunLaiApi.GetLotteryId();
        }

        protected override void LoadNewPlay()
        {
            base.LoadNewPlay();
        }

        private void HuangMaApi_EventLotteryIdLoadComPletion(List<LotteryId> obj)
        {
            // The drop-down is filled from the returned ids and raises eventLotteryChange when the
            // user picks one.
            UserControl_DrowDown_Lottery dorpDown_lottery = new UserControl_DrowDown_Lottery(obj);
            dorpDown_lottery.eventLotteryChange += DorwDown_eventLotteryChange;


            // Shows the stored entry whose lotteryId equals the current UserConfig.LotteryId.
            lotteryAndPlannerData lattery =
                lotteryAndPlannerDatas.Find(i => i.lotteryId == UserConfig.LotteryId);


            HuangMaApiOnEventPlannerLoadComPletion(lattery.lotteryData);

        }

        private void DorwDown_eventLotteryChange(string lotteryId, string name)
        {


            // Closes the drop-down and puts the chosen name on the label before the data is
            // swapped.
            UserControl_DrowDown_Lottery.GetControl().Close();


            lbLottey.Text = name;


            lotteryAndPlannerData lattery =
                lotteryAndPlannerDatas.Find(a => a.lotteryId == lotteryId);


            // The API's id and UserConfig.LotteryId are set to the same value so both hold the new
            // lottery.
            Login.HaoYunLaiApi.lotteryId = lotteryId;
            UserConfig.LotteryId = lotteryId;

            if (userControlMainFromPlanner != null)
            {
                // Unhooks the old planner control so only the new one raises
                // UserControlMainFromPlannerOnEventPlannerClick.
                userControlMainFromPlanner.EventPlannerClick -=
                    UserControlMainFromPlannerOnEventPlannerClick;
            }


            userControlMainFromPlanner = new UserControl_MainFrom_Planner(lattery.lotteryData);
            userControlMainFromPlanner.EventPlannerClick +=
                UserControlMainFromPlannerOnEventPlannerClick;



            // Selects the new lottery's first planner. An empty planer list makes First() throw.
            RefPlanUserControl(lattery.lotteryData.planer.First(), lattery.lotteryData);


            planData.Dis();
            // Copies the plan control's BtNo and the planner label text into the API, then
            // NewPlay(true) and HistoryPlay() fetch draws for the chosen lottery.
            Login.HaoYunLaiApi.Phasecount = userControlMainFromPlan.BtNo;
            Login.HaoYunLaiApi.Planner = lbJiHuaYuan.Text;
            Login.HaoYunLaiApi.NewPlay(true);
            Login.HaoYunLaiApi.HistoryPlay();

        }

        private void LbLottey_Click(object sender, EventArgs e)
        {
            // Opens the drop-down under the clicked label.
            UserControl_DrowDown_Lottery.GetControl().Show((Label)sender, true);
        }

        /// <summary>
        /// Column widths of 90 and 240 px instead of the 140 and 120 used by the single-lottery
        /// windows.
        /// </summary>
        public override int ListViewColumnWidth { get { return 90; } }
        public override int ListViewColumnWidth2 { get { return 240; } }

        public override string GetFromName()
        {
            return "好运来全能版分分彩极速赛车";
        }


        public override void SetLotteryNum(string[] point)
        {


            allLable.ForEach(i => i.Dispose());
            allLable.Clear();

            int x = 0;

            foreach (string s in point)
            {
                // 30 px badges set 25 px below NumPoint, in the 15-point font given here.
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


                // Each badge sits 40 px after the last: offsets 0, 40, 80 and so on.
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
                        // A non-empty first path gets "102.html" appended, and an empty or null
                        // path leaves web1 blank. An advert list of one item throws at data[1],
                        // and the catch swallows it.
                        web1.Navigate(string.IsNullOrEmpty(data[0]?.imgpath ?? "") ? "" : data[0]?.imgpath + "102.html");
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
