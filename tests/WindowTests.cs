/*
 * Tests each version's main window against the shared Server fixture, with every form touched
 * inside Server.Ui and waits done with Server.Pump until a condition holds. Open sets the static
 * UserConfig.LotteryId and Login.HaoYunLaiApi (built from server.Url) before creating the form,
 * then keeps it in the form field so Dispose can close it. Find, Span and Badges read state back
 * from named controls, and reflection reaches non-public handlers and fields where no public path
 * is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using demo101;
using demo101.Control_From;
using demo101.FromVersion;
using Socket;
using Socket.DataPackRecive;
using Tools;
using Xunit;

namespace tests
{
    /// <summary>
    /// Tests in one xUnit collection share the Server instance and do not run in parallel, which
    /// matters because UserConfig and Login are static and each test overwrites them.
    /// </summary>
    [Collection("server")]
    public class WindowTests : IDisposable
    {
        private readonly Server server;
        /// <summary>
        /// Last window created by Open; stays null in tests that build their own form, so Dispose
        /// then closes nothing.
        /// </summary>
        private MainForm form;

        public WindowTests(Server server)
        {
            this.server = server;
        }

        public void Dispose()
        {
            Server.Ui(() => form?.Close());
        }

        /// <summary>
        /// Opens a version's window as Program does, with the API client pointed at the stand-in.
        /// </summary>
        private T Open<T>(string version, string lotteryId) where T : MainForm
        {
            UserConfig.LotteryId = lotteryId;
            Login.HaoYunLaiApi = new HaoYunLaiApi(server.Url);
            // A null version builds AdForm, which records the adverts it receives; otherwise
            // Program.CreateForm chooses the window for the version.
            form = version == null ? new AdForm() : Program.CreateForm(version);
            form.Show();
            // Throws InvalidCastException if the version's window is not a T.
            return (T)form;
        }

        private static T Find<T>(Control control, string name) where T : Control
        {
            // Searches all nested controls and takes the first match; throws
            // IndexOutOfRangeException when no control has that name.
            return (T)control.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// How many stages the first line of the plan covers ("a-b期"), 0 without a plan.
        /// </summary>
        private static long Span(MainForm f)
        {
            // Example: "12-12期…" splits at 期 to "12-12", then at '-' to ["12","12"], giving 12 -
            // 12 + 1 = 1; "20-22期" gives 3. Text with no dash yields one part and 0.
            string[] range = Find<TextBox>(f, "tbPlanData").Text.Split('期')[0].Split('-');
            return range.Length == 2 ? long.Parse(range[1]) - long.Parse(range[0]) + 1 : 0;
        }

        private static int Badges(List<Label> allLable)
        {
            // Disposed labels left in the list are not counted, so only labels still alive count.
            return allLable.Count(l => !l.IsDisposed);
        }

        private class AdForm : Form105
        {
            public List<Softad> ads;

            /// <summary>
            /// Keeps the list for the test, then lets Form105 handle it as usual.
            /// </summary>
            protected override void HuangMaApiOnEventSoftAdLoadComPlention(List<Softad> data)
            {
                ads = data;
                base.HuangMaApiOnEventSoftAdLoadComPlention(data);
            }
        }

        [Theory]
        [InlineData("105", "好运来吉林快三计划软件", "202")]
        [InlineData("106", "好运来北京快三计划软件", "203")]
        [InlineData("109", "好运来韩国快三计划软件", "213")]
        [InlineData("111", "好运来腾讯分分彩计划软件", "6")]
        [InlineData("112", "好运来全能版分分彩极速赛车", "104")]
        public void EachVersionHasItsTitleAndPinsItsLottery(string version, string title, string lotteryId)
        {
            Server.Ui(() =>
            {
                Login.HaoYunLaiApi = new HaoYunLaiApi(server.Url);
                // Preset to "999" so the assertions show CreateForm replaced it with the version's
                // own id.
                UserConfig.LotteryId = "999";
                // The form is never shown and is disposed here, so the form field stays null.
                using (MainForm f = Program.CreateForm(version))
                {
                    Assert.Equal(title, f.Text);
                    Assert.Equal(lotteryId, UserConfig.LotteryId);
                    Assert.Equal(lotteryId, Login.HaoYunLaiApi.lotteryId);
                }
            });
        }

        [Fact]
        public void Form109ShowsItsFirstPlannerAndPlan()
        {
            Server.Ui(() =>
            {
                MainForm f = Open<MainForm>("109", "213");
                // A one-stage span means the first plan has arrived; the default phase count
                // covers one stage.
                Server.Pump(() => Span(f) == 1);
                Assert.Equal("精准计划", Find<Label>(f, "lbJiHuaYuan").Text);
                Assert.Equal(new[] { "1期计划", "3期计划" },
                    Find<Panel>(f, "panel1").Controls[0].Controls.Cast<Control>().Select(c => c.Text));
            });
        }

        [Fact]
        public void TheNewestDrawShowsItsStageAndThreeBadges()
        {
            Server.Ui(() =>
            {
                Form105 f = Open<Form105>("105", "202");
                Server.Pump(() => Badges(f.allLable) > 0);
                Assert.Matches("^第[0-9]+期$", Find<Label>(f, "lbStage").Text);
                // Exactly three live badges must hold dice values from "123456".
                Assert.Equal(3, f.allLable.Count(l => !l.IsDisposed && "123456".Contains(l.Text)));
                // Matches a countdown from 00:00 to 00:03.
                Assert.Matches("^00:0[0-3]$", Find<Label>(f, "lbLeftTime").Text);
            });
        }

        [Fact]
        public void TheHistoryListsRecentDrawsInTheWindowsColumns()
        {
            Server.Ui(() =>
            {
                ListView history = Find<ListView>(Open<MainForm>("106", "203"), "listView1");
                Server.Pump(() => history.Items.Count == 20);
                Assert.Equal(new[] { 140, 120 }, history.Columns.Cast<ColumnHeader>().Select(c => c.Width));
                // The second column holds three dice values separated by spaces.
                Assert.Matches("^[1-6] [1-6] [1-6]$", history.Items[0].SubItems[1].Text);
            });
        }

        [Fact]
        public void TheCountdownBringsTheNextStageAndItsHistory()
        {
            Server.Ui(() =>
            {
                MainForm f = Open<MainForm>("105", "202");
                Label stage = Find<Label>(f, "lbStage");
                ListView history = Find<ListView>(f, "listView1");
                Server.Pump(() => stage.Text.Length > 3);
                // "第123期" trims to "123", so next is "124".
                string next = (long.Parse(stage.Text.Trim('第', '期')) + 1).ToString();
                // Uses a longer wait, Server.Period + 8, so a whole draw period can pass before
                // the stage and the newest history row both move on.
                Server.Pump(() => stage.Text == "第" + next + "期" && history.Items.Count > 0 &&
                                  history.Items[0].Text == next, Server.Period + 8);
            });
        }

        [Fact]
        public void APlannerPickedInTheDropDownBecomesCurrent()
        {
            Server.Ui(() =>
            {
                MainForm f = Open<MainForm>("105", "202");
                Server.Pump(() => Span(f) == 1);
                Find<Button>(f, "btPlannerDown").PerformClick();
                // The planner drop-down is a non-public instance field of MainForm, so it is read
                // by reflection.
                Control planners = (Control)typeof(MainForm).GetField("userControlMainFromPlanner",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                Assert.True(planners.Visible);
                ((Button)planners.Controls.Cast<Control>().First(c => c.Text == "稳赢计划")).PerformClick();
                Assert.False(planners.Visible);
                Assert.Equal("稳赢计划", Find<Label>(f, "lbJiHuaYuan").Text);
                Assert.Equal("稳赢计划", Login.HaoYunLaiApi.Planner);
                // The picked planner's plan covers two stages, which shows the plan was reloaded
                // for it.
                Server.Pump(() => Span(f) == 2);
            });
        }

        [Fact]
        public void AnotherPhaseCountReloadsThePlan()
        {
            Server.Ui(() =>
            {
                MainForm f = Open<MainForm>("105", "202");
                Server.Pump(() => Span(f) == 1);
                // The first child of panel1 is the plan control holding the phase-count buttons.
                Control plan = Find<Panel>(f, "panel1").Controls[0];
                ((Button)plan.Controls.Cast<Control>().First(c => c.Text == "3期计划")).PerformClick();
                Assert.Equal(3, ((UserControl_MainFrom_Plan)plan).BtNo);
                Assert.Equal(3, Login.HaoYunLaiApi.Phasecount);
                Server.Pump(() => Span(f) == 3);
            });
        }

        [Fact]
        public void AdvertsReachTheWindowAndOneAdvertDoesNotThrow()
        {
            Server.Ui(() =>
            {
                AdForm f = Open<AdForm>(null, "202");
                Server.Pump(() => f.ads != null);
                Assert.Equal(2, f.ads.Count);
                // The advert image path also serves per-version pages; the 105 page must mention
                // 105.
                Assert.Contains("105", new WebClient().DownloadString(f.ads[0].imgpath + "105.html"));

                // MethodInfo.Invoke dispatches virtually, so AdForm's override runs with a
                // one-item list before Form105's handler.
                typeof(Form105).GetMethod("HuangMaApiOnEventSoftAdLoadComPlention",
                    BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f.ads.Take(1).ToList() });
                bool after = false;
                // BeginInvoke queues after messages already posted, so once after is true the
                // earlier queued work has been processed.
                f.BeginInvoke(new Action(() => after = true));
                Server.Pump(() => after);
            });
        }

        [Fact]
        public void Form111SwitchesToAnotherLottery()
        {
            Server.Ui(() =>
            {
                Form111 f = Open<Form111>("111", "104");
                ListView history = Find<ListView>(f, "listView1");
                // Lottery 104 shows five badges per draw; waiting for them and a history row makes
                // the switch start from a loaded window.
                Server.Pump(() => Badges(f.allLable) == 5 && history.Items.Count > 0);
                Label lottery = f.Controls.OfType<Label>().First(l => l.Text == "老腾讯分分彩");
                // The label is passed as sender, as a real click would pass it.
                typeof(Form111).GetMethod("LbLottey_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(f, new object[] { lottery, EventArgs.Empty });
                Popup_DrowDown popup = UserControl_DrowDown_Lottery.GetControl();
                Assert.True(popup.Visible);
                // The popup's first item hosts the panel of lottery buttons.
                Control lotteries = ((ToolStripControlHost)popup.Items[0]).Control;
                ((Button)lotteries.Controls.Cast<Control>().First(c => c.Text == "德国pk10")).PerformClick();

                Assert.False(popup.Visible);
                Assert.Equal("德国pk10", lottery.Text);
                // Choosing 德国pk10 sets id 107 both in UserConfig and on the API client, and the
                // planner goes back to 精准计划.
                Assert.Equal("107", UserConfig.LotteryId);
                Assert.Equal("107", Login.HaoYunLaiApi.lotteryId);
                Assert.Equal("精准计划", Find<Label>(f, "lbJiHuaYuan").Text);
                // The new lottery's draws carry ten numbers, both as badges and in the history
                // text.
                Server.Pump(() => Badges(f.allLable) == 10 &&
                                  history.Items[0].SubItems[1].Text.Split(' ').Length == 10);
            });
        }
    }
}
