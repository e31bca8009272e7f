/*
 * Window for a single lottery whose id is pinned to "202": the constructor checks
 * UserConfig.LotteryId and, for any other value, rewrites both it and the API's lotteryId so the
 * two agree. The base MainForm does the loading. This class supplies the window title, the column
 * widths, the badge layout for draw numbers and the advert pages.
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
    class Form105 : MainForm
{
    

        /// <summary>
        /// Fixed column widths in pixels for MainForm: 140 and 120.
        /// </summary>
        public override int ListViewColumnWidth { get { return 140; } }
        public override int ListViewColumnWidth2 { get { return 120; } }

        public List<Label> allLable = new List<Label>();

        public Form105()
        {
            GetLotteryText();
        }

        /// <summary>
        /// Only the default branch has an effect: any id other than "202" is replaced by "202" in
        /// UserConfig and in the API.
        /// </summary>
        private void GetLotteryText()
        {
            string str = "";
            switch (UserConfig.LotteryId)
            {
               
               
                case "202":
                    str = "吉林快三";
                    break;
               
                default:
                    str = "吉林快三";
                    UserConfig.LotteryId = "202";
                    Login.HaoYunLaiApi.lotteryId = "202";
                    break;

            }
        }


       
        public override string GetFromName()
        {
            return "好运来吉林快三计划软件";
        }

        public override void SetLotteryNum(string[] point)
        {


            // Disposing the previous badges takes them off the form, so each call shows only the
            // latest draw.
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


                // Badges are 40 px wide on a 70 px step, so three numbers sit at NumPoint.X, +70
                // and +140 on one row.
                x = x + 70;
                Controls.Add(label);
                allLable.Add(label);
            }

        }

        protected override void HuangMaApiOnEventSoftAdLoadComPlention(List<Softad> data)
        {

            // The update is posted to the form's UI thread, as Windows Forms controls require.
            this.BeginInvoke(new Action(() =>
            {
                if (data.Any())
                {
                    try
                    {
                        // A null or empty first path leaves web1 on an empty address; otherwise
                        // "105.html" is appended, so a path "p/" loads "p/105.html". With only one
                        // advert, data[1] throws and the catch absorbs it after web1 has already
                        // navigated.
                        web1.Navigate(string.IsNullOrEmpty(data[0]?.imgpath ?? "") ? "" : data[0]?.imgpath + "105.html");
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
