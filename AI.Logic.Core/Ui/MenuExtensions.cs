/*
 * Drives wizard navigation on top of IMenu. Handlers added by SetupEvents call ChangeToScreen,
 * which shows the mapped page, records it and does any entry work. Entering Review builds the
 * packet from the speed and sensitivity pages and copies it to the USB buffer. Entering Program
 * starts the write. Restore Defaults copies the default packet itself before going to Program, so
 * both routes into Program load a packet first.
 */
using System.Collections.Generic;

namespace AI.Logic.Core.Ui
{
    public static class MenuExtensions
    {
        /// <summary>
        /// The map is rebuilt on each call from the current page properties; all nine Screen values
        /// are present, and a value outside the enum throws KeyNotFoundException.
        /// </summary>
        public static IPage PageMap(this IMenu menu, Screen index)
        {
            var map = new Dictionary<Screen, IPage>()
            {
                { Screen.Initialization, menu.initializationPage },
                { Screen.Turn, menu.sensitivityPage },
                { Screen.Speed, menu.speedPage },
                { Screen.Review, menu.reviewPage },
                { Screen.Program, menu.programPage },
                { Screen.Disconnect, menu.disconnectPage },
                { Screen.Connect, menu.connectPage },
                { Screen.InfoTurn, menu.turnModalPage },
                { Screen.InfoSpeed, menu.speedModalPage },
            };
            return map[index];
        }

        /// <summary>
        /// True only when the device is attached, no write is running and the speed page holds
        /// acceptable speeds.
        /// </summary>
        public static bool CanNavigateMenu(this IMenu menu)
        {
            return menu.usbProgrammer.UsbAttached && !menu.usbProgrammer.ActivelyProgramming && menu.speedPage.ValidInput();
        }


        public static void ChangeToScreen(this IMenu menu, Screen screen)
        {
            // The USB event handlers compare against CurrentPage, so it must track the screen just
            // shown.
            menu.ShowPage(menu.PageMap(screen));
            menu.CurrentPage = screen;
            if (screen.OnMenu()) menu.ActivateSidebarButton(screen);

            if (screen == Screen.Review)
            {
                // The packet is rebuilt on every entry, so returning after edits refreshes the
                // buffer; a failed build still reaches CopyDataToUsbBuffer as a response with
                // Valid false.
                menu.reviewPage.ShowSpeedData(menu.speedPage);
                menu.reviewPage.ShowSensitivityData(menu.sensitivityPage);
                menu.usbProgrammer.CopyDataToUsbBuffer(
                    GenerateOutputBuffer(menu.sensitivityPage, menu.speedPage)
                );

            }

            if (screen == Screen.Program)
            {
                // The write uses whatever Review or Restore Defaults last copied into the buffer.
                menu.FocusProgrammingRectangle();
                menu.usbProgrammer.BeginWrite();
            }
        }

        private static BuilderResponse GenerateOutputBuffer(ISensitivity sensitive, ISpeed speed)
        {
            // Default stays false, so every value is validated, including min and max speeds while
            // AiEnabled is true.
            return OutputBuilder.Generate(new BuilderRequest()
            {
                TurnEnable = sensitive.TurnEnabled,
                TurnAngle = sensitive.TurnAngle,
                TurnSensitivity = sensitive.TurnSensitivityMilliseconds,
                AiMode = speed.AiEnabled,
                MinSpeed = speed.MinSpeed,
                MaxSpeed = speed.MaxSpeed,
            });
        }

        /// <summary>
        /// All page properties and usbProgrammer must be set before this call; earlier handlers are
        /// not removed, so each further call adds another copy of every handler.
        /// </summary>
        public static void SetupEvents(this IMenu menu)
        {
            menu.initializationPage.RunSetup += (s, e) => ChangeToScreen(menu, Screen.Speed);
            // Restore Defaults skips the setup and review screens and writes the default packet
            // right away, resetting earlier progress as the Review path does.
            menu.initializationPage.RunDefaults += (s, e) =>
            {
                menu.usbProgrammer.CopyDataToUsbBuffer(OutputBuilder.Generate(new BuilderRequest()
                {
                    Default = true
                }));
                menu.programPage.ShowProgress(0);
                menu.ChangeToScreen(Screen.Program);
            };

            menu.sensitivityPage.ShowInfoModal += (s, e) => menu.ChangeToScreen(Screen.InfoTurn);
            menu.sensitivityPage.ContinuePress += (s, e) => menu.ChangeToScreen(Screen.Review);
            menu.sensitivityPage.PreviousPress += (s, e) => menu.ChangeToScreen(Screen.Speed);

            menu.speedPage.ShowInfoModal += (s, e) => menu.ChangeToScreen(Screen.InfoSpeed);
            menu.speedPage.ContinuePress += (s, e) => menu.ChangeToScreen(Screen.Turn);
            menu.speedPage.PreviousPress += (s, e) => menu.ChangeToScreen(Screen.Initialization);

            menu.reviewPage.ContinuePress += (s, e) =>
            {
                // The reset happens before ChangeToScreen starts the write, so it cannot overwrite
                // that write's progress reports.
                menu.programPage.ShowProgress(0);
                menu.ChangeToScreen(Screen.Program);
            };
            menu.reviewPage.PreviousPress += (s, e) => menu.ChangeToScreen(Screen.Turn);

            menu.turnModalPage.ContinuePress += (s, e) => menu.ChangeToScreen(Screen.Turn);
            menu.speedModalPage.ContinuePress += (s, e) => menu.ChangeToScreen(Screen.Speed);

            menu.programPage.ContinuePress += (s, e) => menu.ChangeToScreen(Screen.Initialization);
            menu.connectPage.ContinuePress += (s, e) => menu.ChangeToScreen(Screen.Initialization);

            menu.usbProgrammer.ReportProgress += (s, e) =>
            {
                menu.programPage.ShowProgress(e.ProgressPercentage);
            };
            menu.usbProgrammer.ReportDone += (s, e) =>
            {
                // Completion forces 100 with done set, whatever percentage was reported last.
                menu.programPage.ShowProgress(100, true);
            };

            menu.usbProgrammer.Disconnected += (s, e) =>
            {
                // On Initialization only the status changes; on any other screen, including
                // Program, the Disconnect page replaces it.
                if (menu.CurrentPage != Screen.Initialization) menu.ChangeToScreen(Screen.Disconnect);
                menu.initializationPage.HideSetupButton();
                menu.initializationPage.SetConnectionStatusRed();
            };

            menu.usbProgrammer.Connected += (s, e) =>
            {
                // Connect appears only if the link returns while Disconnect is showing; its
                // Continue then leads back to Initialization.
                if (menu.CurrentPage == Screen.Disconnect) menu.ChangeToScreen(Screen.Connect);
                menu.initializationPage.ShowSetupButton();
                menu.initializationPage.SetConnectionStatusGreen();
            };


        }
    }
}
