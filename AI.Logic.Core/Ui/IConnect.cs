/*
 * Page shown after reconnection; its Continue returns the menu to the initialization screen.
 */
using System;

namespace AI.Logic.Core.Ui
{
    public interface IConnect : IPage
    {
        event EventHandler<EventArgs> ContinuePress;
    }
}
