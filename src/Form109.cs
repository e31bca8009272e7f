/*
 * Window for a single lottery pinned to id "213", with the same badge and advert layout as the
 * other one-lottery windows. Loading adds a step. LoadPlanner hooks the API's
 * EventPlannerLoadComPletion201 before the base load starts. Its handler stores the full
 * lottery-and-planner list and asks the API for lottery ids. Once those arrive, the entry for
 * UserConfig.LotteryId is handed to the base planner handler. The stored list is shared by the two
 * callbacks and is set before the second request is made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using demo101.Properties;
using Socket.DataPackRecive;
using Tools;

namespace demo101.FromVersion
{
    class Form109 : MainForm
    {
        /// <summary>
        /// Planner data for every lottery, filled in by the first callback and searched by the
        /// second.
        /// </summary>
        private List<lotteryAndPlannerData> lotteryAndPlannerDatas;

        public override int ListViewColumnWidth { get { return 140; } }
        public override int ListViewColumnWidth2 { get { return 120; } }

        public List<Label> allLable = new List<Label>();

        public Form109()
        {
            GetLotteryText();
        }

        /// <summary>
        /// Any id other than "213" is replaced by "213" in both UserConfig and the API.
        /// </summary>
        private void GetLotteryText()
        {
            string str = "";
            switch (UserConfig.LotteryId)
            {


                case "213":
                    str = "韩国快三";
                    break;

                default:
                    str = "韩国快三";
                    UserConfig.LotteryId = "213";
                    Login.HaoYunLaiApi.lotteryId = "213";
                    break;

            }
        }


        public override string GetFromName()
        {
            return "好运来韩国快三计划软件";
        }




        protected override void LoadPlanner()
        {
            // Subscribing before base.LoadPlanner() puts the handler in place before the load it
            // listens for is started.
            Login.HaoYunLaiApi.EventPlannerLoadComPletion201 += HaoYunLaiApi_EventPlannerLoadComPletion201;
            base.LoadPlanner();
        }

        private void HaoYunLaiApi_EventPlannerLoadComPletion201(List<lotteryAndPlannerData> obj)
        {
            lotteryAndPlannerDatas = obj;
            Login.HaoYunLaiApi.EventLotteryIdLoadComPletion += HuangMaApi_EventLotteryIdLoadComPletion;
            // The lottery-id handler is attached before GetLotteryId() is called, so it is ready
            // for the reply.
            Login.HaoYunLaiApi.GetLotteryId();
        }

        private void HuangMaApi_EventLotteryIdLoadComPletion(List<LotteryId> obj)
        {
            // Only the entry matching the current UserConfig.LotteryId is passed on; the
            // lottery-id list itself is not read here.
            lotteryAndPlannerData lattery = lotteryAndPlannerDatas.Find(i => i.lotteryId == UserConfig.LotteryId);

            HuangMaApiOnEventPlannerLoadComPletion(lattery.lotteryData);
        }

        public override void SetLotteryNum(string[] point)
        {


            allLable.ForEach(i => i.Dispose());
            allLable.Clear();

            int x = 0;

            foreach (string s in point)
            {
                Label label = new Label()
                {
                    Size = new Size(40, 40),
                    Location = new Point(NumPoint.X + x, NumPoint.Y),
                    BackgroundImage = Resources.RedPoint,
                    BackgroundImageLayout = ImageLayout.Stretch,
                    BackColor = Color.Transparent,
                    Text = s,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font("微软雅黑", 17),
                    ForeColor = Color.White,

                };


                // Badges are 40 px wide on a 70 px step, for example at NumPoint.X, +70 and +140.
                x = x + 70;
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
                        // An empty or null first path leaves web1 blank; otherwise "109.html" is
                        // appended to it. A list with one item makes data[1] throw, and the catch
                        // absorbs that.
                        web1.Navigate(string.IsNullOrEmpty(data[0]?.imgpath ?? "") ? "" : data[0]?.imgpath + "109.html");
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
