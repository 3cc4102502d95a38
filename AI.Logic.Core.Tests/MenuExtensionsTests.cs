/*
 * Drives the menu logic through MenuDouble. Each test presses buttons on page doubles or raises
 * programmer events, then reads CurrentPage, the shown page, the sidebar marks and the shared log.
 * Buttons and events only reach the menu once SetupEvents has subscribed to them, which Start does
 * after showing the first screen. The log records the order of steps, so tests clear it after any
 * setup call that adds entries of its own.
 */
using System;
using System.Linq;
using AI.Logic.Core.Ui;
using Xunit;

namespace AI.Logic.Core.Tests
{
    public class MenuExtensionsTests
    {
        /// <summary>
        /// Joined as MainWindow joins it: the first screen shown, then the events set up.
        /// </summary>
        private static MenuDouble Start()
        {
            var menu = new MenuDouble();
            menu.ChangeToScreen(Screen.Initialization);
            menu.SetupEvents();
            // Showing Initialization marks its sidebar button. Clearing the list leaves only the
            // marks the test itself causes, which is why the run-setup list ends with
            // Initialization.
            menu.SidebarScreens.Clear();
            return menu;
        }

        [Fact]
        public void RunSetupLeadsThroughSpeedTurnReviewAndProgramBackToTheStart()
        {
            var menu = Start();

            menu.Page(Screen.Initialization).PressRunSetup();
            Assert.Equal(Screen.Speed, menu.CurrentPage);
            Assert.Same(menu.speedPage, menu.Shown);
            menu.Page(Screen.Speed).PressContinue();
            Assert.Equal(Screen.Turn, menu.CurrentPage);
            menu.Page(Screen.Turn).PressContinue();
            Assert.Equal(Screen.Review, menu.CurrentPage);
            menu.Page(Screen.Review).PressContinue();
            Assert.Equal(Screen.Program, menu.CurrentPage);
            menu.Page(Screen.Program).PressContinue();
            Assert.Equal(Screen.Initialization, menu.CurrentPage);

            Assert.Equal(new[] { Screen.Speed, Screen.Turn, Screen.Review, Screen.Program, Screen.Initialization }, menu.SidebarScreens);
        }

        [Fact]
        public void PreviousStepsBackOneScreen()
        {
            var menu = Start();

            // No ChangeToScreen comes first, so CurrentPage is still Initialization; the expected
            // Turn follows from which page raised Previous.
            menu.Page(Screen.Review).PressPrevious();
            Assert.Equal(Screen.Turn, menu.CurrentPage);
            menu.Page(Screen.Turn).PressPrevious();
            Assert.Equal(Screen.Speed, menu.CurrentPage);
            menu.Page(Screen.Speed).PressPrevious();
            Assert.Equal(Screen.Initialization, menu.CurrentPage);
        }

        [Theory]
        [InlineData(Screen.Speed, Screen.InfoSpeed)]
        [InlineData(Screen.Turn, Screen.InfoTurn)]
        public void InformationDialogOpensFromItsPageAndContinueReturnsThere(Screen page, Screen dialog)
        {
            var menu = Start();
            // The theory pairs each page with its dialog, and the page is made current first so
            // the return to it can be checked.
            menu.ChangeToScreen(page);

            menu.Page(page).PressInfo();
            Assert.Equal(dialog, menu.CurrentPage);
            Assert.Same(menu.PageMap(dialog), menu.Shown);

            menu.Page(dialog).PressContinue();
            Assert.Equal(page, menu.CurrentPage);
        }

        [Fact]
        public void RestoreDefaultsCopiesTheDefaultPacketResetsProgressThenWritesOnTheProgramScreen()
        {
            var menu = Start();
            // Setting progress to 100 first makes the later reset to 0 visible. Clearing the log
            // leaves only the entries from the defaults press.
            menu.Page(Screen.Program).ShowProgress(100, true);
            menu.Log.Clear();

            menu.Page(Screen.Initialization).PressRunDefaults();

            Assert.Equal(OutputBuilder.GenerateDefault().Buffer, menu.Usb.Copied.Buffer);
            Assert.Equal(Screen.Program, menu.CurrentPage);
            // Expected order: the packet is copied, the program page's progress is reset, the
            // programming area gets focus, and only then does the write start.
            Assert.Equal(new[] { "copy", "program progress 0", "focus", "write" }, menu.Log);
        }

        [Fact]
        public void EnteringReviewShowsBothPagesAndCopiesThePacketBuiltFromThem()
        {
            var menu = Start();
            // AI mode on makes the packet's AiMode byte 1. The other expected values are the ones
            // MenuDouble seeds its speed and sensitivity pages with.
            menu.speedPage.AiEnabled = true;

            // Turn's Continue leads to Review, and entering Review both shows the two pages' data
            // and builds and copies the packet.
            menu.Page(Screen.Turn).PressContinue();

            var review = menu.Page(Screen.Review);
            Assert.Same(review, menu.Shown);
            Assert.Same(menu.speedPage, review.ShownSpeed);
            Assert.Same(menu.sensitivityPage, review.ShownSensitivity);
            Assert.Equal(OutputBuilder.Generate(new BuilderRequest
            {
                MinSpeed = 5, MaxSpeed = 60, AiMode = true, TurnEnable = true, TurnAngle = 15, TurnSensitivity = 400,
            }).Buffer, menu.Usb.Copied.Buffer);
            // Entering Review copies the packet but does not write it; the write waits for
            // Review's own Continue.
            Assert.DoesNotContain("write", menu.Log);
        }

        [Fact]
        public void ReviewContinueResetsProgressBeforeTheWrite()
        {
            var menu = Start();
            menu.Page(Screen.Program).ShowProgress(100, true);
            menu.Log.Clear();

            menu.Page(Screen.Review).PressContinue();

            Assert.Equal(Screen.Program, menu.CurrentPage);
            // No copy is logged here because Review was never entered, so continuing past Review
            // adds no copy of its own.
            Assert.Equal(new[] { "program progress 0", "focus", "write" }, menu.Log);
        }

        [Fact]
        public void ProgressAndDoneReachTheProgramPage()
        {
            var menu = Start();
            var program = menu.Page(Screen.Program);

            // Progress events pass their percentage through and leave Done false; the done event
            // sets 100 and Done true.
            menu.Usb.RaiseProgress(40);
            Assert.Equal(40, program.Progress);
            Assert.False(program.Done);

            menu.Usb.RaiseDone();
            Assert.Equal(100, program.Progress);
            Assert.True(program.Done);
        }

        [Fact]
        public void DisconnectedShowsDisconnectOnLaterScreensButNotOnInitialization()
        {
            var menu = Start();
            var initialization = menu.Page(Screen.Initialization);
            initialization.SetupButtonShown = true;

            menu.Usb.RaiseDisconnected();

            // On Initialization a disconnect only turns the status red and hides setup, and the
            // screen stays where it is.
            Assert.Equal(Screen.Initialization, menu.CurrentPage);
            Assert.Equal("red", initialization.ConnectionStatus);
            Assert.False(initialization.SetupButtonShown);

            menu.ChangeToScreen(Screen.Speed);
            menu.Usb.RaiseDisconnected();

            Assert.Equal(Screen.Disconnect, menu.CurrentPage);
            Assert.Same(menu.disconnectPage, menu.Shown);
        }

        [Fact]
        public void ConnectedShowsConnectOnlyAfterDisconnect()
        {
            var menu = Start();
            menu.ChangeToScreen(Screen.Disconnect);

            // From Disconnect the connect event shows Connect, turns the status green and shows
            // setup again.
            menu.Usb.RaiseConnected();

            Assert.Equal(Screen.Connect, menu.CurrentPage);
            Assert.Equal("green", menu.Page(Screen.Initialization).ConnectionStatus);
            Assert.True(menu.Page(Screen.Initialization).SetupButtonShown);

            menu.ChangeToScreen(Screen.Turn);
            menu.Usb.RaiseConnected();

            Assert.Equal(Screen.Turn, menu.CurrentPage);
        }

        /// <summary>
        /// The rows show that navigation needs the device attached and no write running. With
        /// AiMode on, a max speed of 151 still passes, while with it off the same 151 fails.
        /// </summary>
        [Theory]
        [InlineData(false, false, false, 60, false)]
        [InlineData(true, true, false, 60, false)]
        [InlineData(true, false, false, 151, false)]
        [InlineData(true, false, true, 151, true)]
        [InlineData(true, false, false, 60, true)]
        public void CanNavigateMenuNeedsADeviceNoWriteAndValidSpeeds(bool attached, bool programming, bool aiMode, int maxSpeed, bool expected)
        {
            var menu = Start();
            menu.Usb.UsbAttached = attached;
            menu.Usb.ActivelyProgramming = programming;
            menu.speedPage.AiEnabled = aiMode;
            menu.speedPage.MaxSpeed = maxSpeed;

            Assert.Equal(expected, menu.CanNavigateMenu());
        }

        [Fact]
        public void EveryScreenHasItsOwnPageAndOnlySidebarScreensMarkTheSidebar()
        {
            // A fresh double without SetupEvents is enough here, since the test only calls
            // ChangeToScreen.
            var menu = new MenuDouble();
            var screens = Enum.GetValues(typeof(Screen)).Cast<Screen>().ToList();

            foreach (var screen in screens)
            {
                menu.ChangeToScreen(screen);
                Assert.Same(menu.PageMap(screen), menu.Shown);
            }

            // The count of distinct mapped pages equals the screen count, so no two screens share
            // a page object.
            Assert.Equal(screens.Count, screens.Select(screen => menu.PageMap(screen)).Distinct().Count());
            // Marks come in the loop's order, which is the enum's value order, and the five
            // screens listed are the only ones marked.
            Assert.Equal(new[] { Screen.Initialization, Screen.Turn, Screen.Speed, Screen.Review, Screen.Program }, menu.SidebarScreens);
        }
    }
}
