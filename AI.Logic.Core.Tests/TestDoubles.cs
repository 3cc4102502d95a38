/*
 * Test doubles for the menu logic. MenuDouble plays the host window and owns one PageDouble per
 * screen plus a UsbProgrammerDouble, all writing into its single Log so tests can check the order
 * of copy, progress, focus and write. The Press and Raise methods fire the events that SetupEvents
 * subscribes to. The pages keep whatever the menu shows on them in plain fields for the tests to
 * read.
 */
using System;
using System.Collections.Generic;
using AI.Logic.Core.Ui;

namespace AI.Logic.Core.Tests
{
    /// <summary>
    /// The host window, recording what MenuExtensions asks of it into a log shared with its pages
    /// and programmer.
    /// </summary>
    public class MenuDouble : IMenu
    {
        /// <summary>
        /// Every double shares this one list, so entries from the window, pages and programmer
        /// interleave in call order.
        /// </summary>
        public readonly List<string> Log = new List<string>();
        /// <summary>
        /// Each ActivateSidebarButton call appends, so repeats are kept and the order is call
        /// order.
        /// </summary>
        public readonly List<Screen> SidebarScreens = new List<Screen>();
        /// <summary>
        /// The last page passed to ShowPage; it is null until the first call.
        /// </summary>
        public IPage Shown;

        public MenuDouble()
        {
            initializationPage = new PageDouble("initialization", Log);
            // These seeds give the packet the review test expects: angle 15 and 400 ms here, and 5
            // to 60 MPH on the speed page.
            sensitivityPage = new PageDouble("sensitivity", Log) { TurnEnabled = true, TurnAngle = 15, TurnSensitivityMilliseconds = 400 };
            speedPage = new PageDouble("speed", Log) { MinSpeed = 5, MaxSpeed = 60 };
            reviewPage = new PageDouble("review", Log);
            turnModalPage = new PageDouble("turnModal", Log);
            speedModalPage = new PageDouble("speedModal", Log);
            programPage = new PageDouble("program", Log);
            disconnectPage = new PageDouble("disconnect", Log);
            connectPage = new PageDouble("connect", Log);
            // Shares Log so that copy and write entries fall between the pages' progress entries
            // and the window's focus entries.
            usbProgrammer = new UsbProgrammerDouble(Log);
        }

        /// <summary>
        /// The cast succeeds only while every page property holds a PageDouble, as the constructor
        /// sets them.
        /// </summary>
        public PageDouble Page(Screen screen) => (PageDouble)this.PageMap(screen);
        public UsbProgrammerDouble Usb => (UsbProgrammerDouble)usbProgrammer;

        public void ShowPage(IPage screen) => Shown = screen;
        public void ActivateSidebarButton(Screen screen) => SidebarScreens.Add(screen);
        public void FocusProgrammingRectangle() => Log.Add("focus");

        public Screen CurrentPage { get; set; }
        public IInitialization initializationPage { get; set; }
        public ISensitivity sensitivityPage { get; set; }
        public ISpeed speedPage { get; set; }
        public IReview reviewPage { get; set; }
        public IModal turnModalPage { get; set; }
        public IModal speedModalPage { get; set; }
        public IProgram programPage { get; set; }
        public IDisconnect disconnectPage { get; set; }
        public IConnect connectPage { get; set; }
        public IUsbProgrammer usbProgrammer { get; set; }
    }

    /// <summary>
    /// Any page: it takes the part of whichever page interface it is handed as.
    /// </summary>
    public class PageDouble : IInitialization, ISpeed, ISensitivity, IReview, IProgram, IModal, IConnect, IDisconnect
    {
        /// <summary>
        /// Prefixes progress entries, giving lines such as "program progress 0".
        /// </summary>
        private readonly string name;
        private readonly List<string> log;

        public PageDouble(string name, List<string> log)
        {
            this.name = name;
            this.log = log;
        }

        public event EventHandler<EventArgs> RunDefaults;
        public event EventHandler<EventArgs> RunSetup;
        public event EventHandler<EventArgs> PreviousPress;
        public event EventHandler<EventArgs> ContinuePress;
        public event EventHandler<EventArgs> ShowInfoModal;

        /// <summary>
        /// Each method invokes its event directly, so pressing a button that nothing has subscribed
        /// to throws NullReferenceException.
        /// </summary>
        public void PressRunDefaults() => RunDefaults(this, EventArgs.Empty);
        public void PressRunSetup() => RunSetup(this, EventArgs.Empty);
        public void PressPrevious() => PreviousPress(this, EventArgs.Empty);
        public void PressContinue() => ContinuePress(this, EventArgs.Empty);
        public void PressInfo() => ShowInfoModal(this, EventArgs.Empty);

        /// <summary>
        /// SetupButtonShown starts false, and ConnectionStatus stays null until a call sets it.
        /// </summary>
        public bool SetupButtonShown;
        public string ConnectionStatus;
        public void ShowSetupButton() => SetupButtonShown = true;
        public void HideSetupButton() => SetupButtonShown = false;
        public void SetConnectionStatusGreen() => ConnectionStatus = "green";
        public void SetConnectionStatusRed() => ConnectionStatus = "red";

        public int MinSpeed { get; set; }
        public int MaxSpeed { get; set; }
        public bool AiEnabled { get; set; }
        public string MinSpeedText => MinSpeed + " MPH";
        public string MaxSpeedText => MaxSpeed + " MPH";

        public bool TurnEnabled { get; set; }
        public int TurnAngle { get; set; }
        public int TurnSensitivityMilliseconds { get; set; }
        public string TurnAngleString => TurnAngle + "°";
        public string TurnSensitivityString => TurnSensitivityMilliseconds + " ms";

        public ISpeed ShownSpeed;
        public ISensitivity ShownSensitivity;
        public void ShowSpeedData(ISpeed speedPage) => ShownSpeed = speedPage;
        public void ShowSensitivityData(ISensitivity sensitivityPage) => ShownSensitivity = sensitivityPage;

        /// <summary>
        /// -1 marks a page that was never given progress, so it is not mistaken for a real 0.
        /// </summary>
        public int Progress = -1;
        public bool Done;
        /// <summary>
        /// Overwrites both values, so a later call that omits done clears Done.
        /// </summary>
        public void ShowProgress(int percent, bool done = false)
        {
            Progress = percent;
            Done = done;
            log.Add($"{name} progress {percent}");
        }
    }

    /// <summary>
    /// A programmer whose device state the test sets, and whose events the test raises.
    /// </summary>
    public class UsbProgrammerDouble : IUsbProgrammer
    {
        private readonly List<string> log;
        /// <summary>
        /// The last response handed over; it is null before any copy.
        /// </summary>
        public BuilderResponse Copied;

        public UsbProgrammerDouble(List<string> log)
        {
            this.log = log;
        }

        /// <summary>
        /// Attached by default, so navigation tests only set it when checking the unattached case.
        /// </summary>
        public bool UsbAttached { get; set; } = true;
        public bool ActivelyProgramming { get; set; }

        /// <summary>
        /// Configure and TryConnect do nothing here; tests drive connection through the Raise
        /// methods instead.
        /// </summary>
        public void Configure(int VendorId, int ProductId, int EndpointRead = 1, int EndpointWrite = 2) { }
        public void TryConnect() { }

        public bool CopyDataToUsbBuffer(BuilderResponse response)
        {
            Copied = response;
            log.Add("copy");
            // Returns the response's own Valid flag, so an invalid packet reports a failed copy.
            return response.Valid;
        }

        public void BeginWrite() => log.Add("write");

        public event EventHandler<EventArgs> Connected;
        public event EventHandler<EventArgs> Disconnected;
        public event EventHandler<IProgressChangedEventArgs> ReportProgress;
        public event EventHandler<EventArgs> ReportDone;

        public void RaiseConnected() => Connected(this, EventArgs.Empty);
        public void RaiseDisconnected() => Disconnected(this, EventArgs.Empty);
        /// <summary>
        /// Wraps the percentage in the private Progress class to match the event's argument type.
        /// </summary>
        public void RaiseProgress(int percent) => ReportProgress(this, new Progress { ProgressPercentage = percent });
        public void RaiseDone() => ReportDone(this, EventArgs.Empty);

        private class Progress : IProgressChangedEventArgs
        {
            public int ProgressPercentage { get; set; }
        }
    }
}
