/*
 * Window for a single lottery pinned to id "203": constructing it forces UserConfig.LotteryId and
 * the API's lotteryId to "203" unless they already hold it. Loading is left to MainForm. This
 * class supplies the title, the column widths, the red number badges and the advert pages.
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
    class Form106 : MainForm
    {
      
        /// <summary>
        /// Fixed column widths in pixels for MainForm: 140 and 120.
        /// </summary>
        public override int ListViewColumnWidth { get { return 140; } }
        public override int ListViewColumnWidth2 { get { return 120; } }

        public List<Label> allLable = new List<Label>();

        public Form106()
        {
            GetLotteryText();
        }

        /// <summary>
        /// Only the default branch has an effect: any id other than "203" is replaced in both
        /// UserConfig and the API.
        /// </summary>
        private void GetLotteryText()
        {
            string str = "";
            switch (UserConfig.LotteryId)
            {
                
               
                case "203":
                    str = "北京快三";
                    break;
               
                default:
                    str = "北京快三";
                    UserConfig.LotteryId = "203";
                    Login.HaoYunLaiApi.lotteryId = "203";
                    break;
               
            }
        }


        
        public override string GetFromName()
        {
            return "好运来北京快三计划软件";
        }

        public override void SetLotteryNum(string[] point)
        {


            // The old badges are disposed first, which removes them from the form before the new
            // row is drawn.
            allLable.ForEach(i => i.Dispose());
            allLable.Clear();

            int x = 0;

            foreach (string s in point)
            {
                Label label = new Label()
                {
                    Size = new Size(40, 40),
                    Location = new Point(NumPoint.X + x, NumPoint.Y ),
                    BackgroundImage = Resources.RedPoint,
                    BackgroundImageLayout = ImageLayout.Stretch,
                    BackColor = Color.Transparent,
                    Text = s,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font("微软雅黑", 17),
                    ForeColor = Color.White,

                };


                // Badges are 40 px on a 70 px step, so four numbers land at X offsets 0, 70, 140
                // and 210 from NumPoint.
                x = x + 70;
                Controls.Add(label);
                allLable.Add(label);
            }

        }

        protected override void HuangMaApiOnEventSoftAdLoadComPlention(List<Softad> data)
        {

            // Posted to the UI thread because it touches the web browser controls.
            this.BeginInvoke(new Action(() =>
            {
                if (data.Any())
                {
                    try
                    {
                        // "106.html" is appended to a non-empty first path; an empty or null path
                        // gives web1 an empty address. If the list holds only one advert, data[1]
                        // throws and the catch swallows it.
                        web1.Navigate(string.IsNullOrEmpty(data[0]?.imgpath ?? "") ? "" : data[0]?.imgpath + "106.html");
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
