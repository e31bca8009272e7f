/*
 * Client of the data server: HTTP + JSON, at the address of appSettings "server" in App.config.
 * Every request is asynchronous; its event is raised on the synchronization context of the thread
 * that made it, so a request from the UI thread answers on the UI thread. A failed request (server
 * down, bad reply) raises nothing and throws nothing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Socket.DataPackRecive;
using Tools;

namespace Socket
{
    public class HaoYunLaiApi
    {
        private readonly string server;

        /// <summary>
        /// Stage of the last reply; NewPlay(false) raises only when it changes.
        /// </summary>
        private string lastStage;

        /// <summary>
        /// Starts as the user's stored lottery; a window that pins another sets both.
        /// </summary>
        public string lotteryId = UserConfig.LotteryId;
        public int Phasecount;
        public string Planner = "";

        public event Action<List<LotteryId>> EventLotteryIdLoadComPletion;
        public event Action<List<lotteryAndPlannerData>> EventPlannerLoadComPletion201;
        public event Action<lotteryData> EventPlannerLoadComPletion;
        public event Action<List<Softad>> EventSoftAdLoadComPlention;
        public event Action<newPlayData> EventNewPlayLoadComPletion;
        public event Action<List<historyData>> EventHistoryPlayLoadComPletion;

        public HaoYunLaiApi(string server = null)
        {
            this.server = server ?? ConfigurationManager.AppSettings["server"];
        }

        public void GetLotteryId()
        {
            Get<List<LotteryId>>("lottery", data => EventLotteryIdLoadComPletion?.Invoke(data));
        }

        /// <summary>
        /// Raises EventPlannerLoadComPletion201 with every lottery's planners when it has a subscriber,
        /// else EventPlannerLoadComPletion with those of lotteryId.
        /// </summary>
        public void GetPlanner()
        {
            Get<List<lotteryAndPlannerData>>("planner", data =>
            {
                if (EventPlannerLoadComPletion201 != null)
                {
                    EventPlannerLoadComPletion201(data);
                    return;
                }
                lotteryAndPlannerData lottery = data.Find(i => i.lotteryId == lotteryId);
                if (lottery != null)
                {
                    EventPlannerLoadComPletion?.Invoke(lottery.lotteryData);
                }
            });
        }

        public void GetSoftAd()
        {
            Get<List<Softad>>("softad", data => EventSoftAdLoadComPlention?.Invoke(data));
        }

        /// <summary>
        /// The newest draw and the plan. With must false it is the countdown's poll, which raises only on
        /// a new stage.
        /// </summary>
        public void NewPlay(bool must)
        {
            Get<newPlayData>("newplay?lotteryId=" + Uri.EscapeDataString(lotteryId) + "&planner=" +
                             Uri.EscapeDataString(Planner ?? "") + "&phasecount=" + Phasecount, data =>
            {
                if (!must && data.stage == lastStage)
                {
                    return;
                }
                lastStage = data.stage;
                EventNewPlayLoadComPletion?.Invoke(data);
            });
        }

        public void HistoryPlay()
        {
            Get<List<historyData>>("history?lotteryId=" + Uri.EscapeDataString(lotteryId),
                data => EventHistoryPlayLoadComPletion?.Invoke(data));
        }

        private void Get<T>(string path, Action<T> completion)
        {
            WebClient client = new WebClient { Encoding = Encoding.UTF8 };
            client.DownloadStringCompleted += (sender, e) =>
            {
                client.Dispose();
                if (e.Error != null)
                {
                    return;
                }
                T data;
                try
                {
                    data = JsonConvert.DeserializeObject<T>(e.Result);
                }
                catch (JsonException)
                {
                    return;
                }
                if (data != null)
                {
                    completion(data);
                }
            };
            client.DownloadStringAsync(new Uri(server + path));
        }
    }
}
