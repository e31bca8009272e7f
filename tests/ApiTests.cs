/*
 * Tests HaoYunLaiApi against the server of the shared "server" fixture, and each test builds its
 * own client on the fixture's Url. Replies are caught by lambdas that set locals, and Wait polls
 * those locals until a value shows up or the time runs out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Socket;
using Socket.DataPackRecive;
using Xunit;

namespace tests
{
    [Collection("server")]
    public class ApiTests
    {
        private readonly HaoYunLaiApi api;

        public ApiTests(Server server)
        {
            api = new HaoYunLaiApi(server.Url);
        }

        /// <summary>
        /// Polls up to 100 times at 50 ms, about 5 seconds. If nothing arrives it returns null, so
        /// the caller's next dereference fails the test.
        /// </summary>
        private static T Wait<T>(Func<T> got) where T : class
        {
            for (int i = 0; i < 100 && got() == null; i++)
            {
                Thread.Sleep(50);
            }
            return got();
        }

        [Fact]
        public void PlannersGoToEvent201WhenItHasASubscriberElseToTheLotteryOfLotteryId()
        {
            api.lotteryId = "202";
            lotteryData single = null;
            api.EventPlannerLoadComPletion += data => single = data;
            api.GetPlanner();
            Assert.NotEmpty(Wait(() => single).planer[0].phasecount);

            single = null;
            List<lotteryAndPlannerData> all = null;
            // Once EventPlannerLoadComPletion201 has a subscriber, GetPlanner raises only that
            // event. The test expects 7 lotteries in the reply and expects single to stay null.
            api.EventPlannerLoadComPletion201 += data => all = data;
            api.GetPlanner();
            Assert.Equal(7, Wait(() => all).Count);
            Assert.Null(single);
        }

        [Fact]
        public void NewPlayBringsTheDrawOfEachKindOfLottery()
        {
            newPlayData draw = null;
            api.EventNewPlayLoadComPletion += data => draw = data;
            api.lotteryId = "108";
            api.NewPlay(true);
            // Lottery "108" must draw 1 to 10 each exactly once: the sorted numbers must equal the
            // range 1..10.
            Assert.Equal(Enumerable.Range(1, 10), Wait(() => draw).num.Select(int.Parse).OrderBy(n => n));

            draw = null;
            api.lotteryId = "202";
            api.NewPlay(true);
            // For lottery "202", the test expects three numbers, each between 1 and 6.
            Assert.Equal(3, Wait(() => draw).num.Count(n => int.Parse(n) >= 1 && int.Parse(n) <= 6));
        }

        [Fact]
        public void NewPlayFalseRaisesOnlyOnANewStage()
        {
            api.lotteryId = "6";
            newPlayData first = null;
            List<string> stages = new List<string>();
            // The ?? keeps only the first reply, so later raises don't replace it.
            api.EventNewPlayLoadComPletion += data => first = first ?? data;
            api.NewPlay(true);
            Wait(() => first);
            // This subscribes only after the first reply, so only the polls that follow can add
            // stages.
            api.EventNewPlayLoadComPletion += data => stages.Add(data.stage);
            // Allows Period * 5 + 10 = 25 polls at 200 ms, about 5 seconds, which is longer than
            // one 3-second draw period. The loop stops at the first recorded stage.
            for (int i = 0; i < Server.Period * 5 + 10 && stages.Count == 0; i++)
            {
                api.NewPlay(false);
                Thread.Sleep(200);
            }
            // The extra wait lets late replies arrive, so a second raise for the same stage would
            // show up as a second entry.
            Thread.Sleep(500);
            Assert.Equal(new[] { (long.Parse(first.stage) + 1).ToString() }, stages);
        }

        [Fact]
        public void ARequestToAClosedPortRaisesNothing()
        {
            // Port 1 on loopback is expected to refuse the connection. Get then returns on e.Error
            // and raises nothing.
            HaoYunLaiApi closed = new HaoYunLaiApi("http://127.0.0.1:1/");
            bool raised = false;
            closed.EventLotteryIdLoadComPletion += data => raised = true;
            closed.EventNewPlayLoadComPletion += data => raised = true;
            closed.GetLotteryId();
            closed.NewPlay(true);
            Thread.Sleep(1000);
            Assert.False(raised);
        }
    }
}
