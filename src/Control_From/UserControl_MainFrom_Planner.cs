using System;
using Socket.DataPackRecive;

namespace demo101.Control_From
{
    /// <summary>
    /// The planner drop-down: one entry per planner of the lottery.
    /// </summary>
    public class UserControl_MainFrom_Planner : UserControl_DrowDown
    {
        public event Action<plannerData> EventPlannerClick;

        public UserControl_MainFrom_Planner(lotteryData data)
        {
            foreach (plannerData planner in data.planer)
            {
                AddItem(planner.name, () => EventPlannerClick?.Invoke(planner));
            }
        }
    }
}
