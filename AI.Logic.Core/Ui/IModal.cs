/*
 * Info popup page; its Continue returns to the turn or speed screen it belongs to.
 */
using System;

namespace AI.Logic.Core.Ui
{
    public interface IModal : IPage
    {
        event EventHandler<EventArgs> ContinuePress;
    }
}
