/*
 * ChangeToScreen activates a sidebar button only for these five screens, not for Disconnect,
 * Connect or the info popups.
 */
using System;
using System.Collections.Generic;

namespace AI.Logic.Core.Ui
{
    public static class PageExtensions
    {
        public static bool OnMenu(this Screen screen)
        {
            return new List<Screen>() { Screen.Initialization, Screen.Turn, Screen.Speed, Screen.Review, Screen.Program }.Contains(screen);
        }
    }
}
