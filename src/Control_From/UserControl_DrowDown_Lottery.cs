using System;
using System.Collections.Generic;
using Socket.DataPackRecive;

namespace demo101.Control_From
{
    /// <summary>
    /// The lottery drop-down of Form111 and Form112: one entry per lottery.
    /// </summary>
    public class UserControl_DrowDown_Lottery : UserControl_DrowDown
    {
        /// <summary>
        /// The popup that holds the latest list.
        /// </summary>
        private static Popup_DrowDown drowDown;

        public event Action<string, string> eventLotteryChange;

        public UserControl_DrowDown_Lottery(List<LotteryId> lotteryIds)
        {
            foreach (LotteryId lottery in lotteryIds)
            {
                AddItem(lottery.name, () => eventLotteryChange?.Invoke(lottery.lotteryId, lottery.name));
            }
            drowDown = new Popup_DrowDown(this);
        }

        public static Popup_DrowDown GetControl()
        {
            if (drowDown == null)
            {
                // No lottery ids yet: an empty list.
                new UserControl_DrowDown_Lottery(new List<LotteryId>());
            }
            return drowDown;
        }
    }
}
