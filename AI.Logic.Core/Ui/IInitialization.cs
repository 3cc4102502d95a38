/*
 * Start page whose events choose defaults or guided setup; the menu shows or hides its setup
 * button and sets its status on USB events.
 */
using System;

namespace AI.Logic.Core.Ui
{
    public interface IInitialization : IPage
    {
        event EventHandler<EventArgs> RunDefaults;
        event EventHandler<EventArgs> RunSetup;
        void ShowSetupButton();
        void HideSetupButton();
        void SetConnectionStatusGreen();
        void SetConnectionStatusRed();
    }
}
