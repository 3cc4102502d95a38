/*
 * Summary page, filled from the speed and sensitivity pages each time the menu enters the review
 * screen.
 */
using System;

namespace AI.Logic.Core.Ui
{
    public interface IReview : IPage
    {
        void ShowSensitivityData(ISensitivity sensitivityPage);
        void ShowSpeedData(ISpeed speedPage);
        event EventHandler<EventArgs> PreviousPress;
        event EventHandler<EventArgs> ContinuePress;
    }
}
