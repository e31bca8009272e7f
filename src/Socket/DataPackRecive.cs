/*
 * Replies of the data server; the field names are those of the JSON.
 */
using System.Collections.Generic;

namespace Socket.DataPackRecive
{
    /// <summary>
    /// An advert: imgpath is the address of its page.
    /// </summary>
    public class Softad
    {
        public string imgpath;
    }

    public class LotteryId
    {
        public string lotteryId;
        public string name;
    }

    public class lotteryAndPlannerData
    {
        public string lotteryId;
        public lotteryData lotteryData;
    }

    public class lotteryData
    {
        public List<plannerData> planer;
    }

    /// <summary>
    /// A planner: its name and the phase counts it offers.
    /// </summary>
    public class plannerData
    {
        public string name;
        public List<int> phasecount;
    }

    /// <summary>
    /// The newest draw: stage, numbers, seconds left to the next draw, and the current planner's plan.
    /// </summary>
    public class newPlayData
    {
        public string stage;
        public string[] num;
        public int lefttime;
        public string plan;
    }

    public class historyData
    {
        public string stage;
        public string[] num;
    }
}
