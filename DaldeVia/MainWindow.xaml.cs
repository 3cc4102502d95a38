/*
 * Hosts the application shell. The constructor creates a USB programmer configured with the IDs
 * from Usb, builds one instance of every page, shows the initialization screen, wires the sidebar
 * and header buttons, and tries to connect last of all. Sidebar clicks pass through
 * CanNavigateMenu before ChangeToScreen. Each screen has a red and a grey sidebar button, and
 * ActivateSidebarButton keeps one of each pair visible. Header buttons swap background images on
 * hover, and the help links open the default browser found in the registry.
 */
using AI.Logic.Core;
using AI.Logic.Core.Resources;
using AI.Logic.Core.Ui;
using DaldeVia.Menu;
using DaldeVia.Properties;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Ui = AI.Logic.Core.Ui;

namespace DaldeVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IMenu
    {
        public IInitialization initializationPage { get; set; }
        public ISensitivity sensitivityPage { get; set; }
        public ISpeed speedPage { get; set; }
        public IReview reviewPage { get; set; }
        public IProgram programPage { get; set; }
        public IDisconnect disconnectPage { get; set; }
        public IConnect connectPage { get; set; }
        public IModal turnModalPage { get; set; }
        public IModal speedModalPage { get; set; }
        public IUsbProgrammer usbProgrammer { get; set; }
        public AI.Logic.Core.Ui.Screen CurrentPage { get; set; }


        System.Windows.Media.MediaPlayer mediaPlayer = new System.Windows.Media.MediaPlayer();
        public MainWindow()
        {
            InitializeComponent();
            usbProgrammer = new WindowsUsbProgrammer();

            // Configure must run before TryConnect, because GetDevice throws while either ID is
            // zero.
            this.usbProgrammer.Configure(Usb.Vendor_ID, Usb.Product_ID);

            initializationPage = new InitializePage();

            sensitivityPage = new SensitivityPage();

            speedPage = new SpeedPage();

            reviewPage = new ReviewPage();

            programPage = new ProgramPage();

            disconnectPage = new DisconnectPage();

            connectPage = new ConnectPage();

            turnModalPage = new EyePage();

            speedModalPage = new SpeedInfoPage();

            this.ChangeToScreen(Ui.Screen.Initialization);

            this.SetupEvents();

            // Menu buttons react on PreviewMouseDown, which tunnels and fires on the press.
            // Navigation happens only when CanNavigateMenu allows it, so a refused click leaves
            // the current screen as it is.
            goToInitialize.PreviewMouseDown += (s, e) =>
            {
                if (this.CanNavigateMenu())
                {
                    this.ChangeToScreen(Ui.Screen.Initialization);
                }
            };
            goSpeed.PreviewMouseDown += (s, e) =>
            {
                if (this.CanNavigateMenu())
                {
                    this.ChangeToScreen(Ui.Screen.Speed);
                }
            };
            goToTurn.PreviewMouseDown += (s, e) =>
            {
                if (this.CanNavigateMenu())
                {
                    this.ChangeToScreen(Ui.Screen.Turn);
                }
            };
            GoToReview.PreviewMouseDown += (s, e) =>
            {
                if (this.CanNavigateMenu())
                {
                    this.ChangeToScreen(Ui.Screen.Review);
                }
            };
            GoToProgram.PreviewMouseDown += (s, e) =>
            {
                if (this.CanNavigateMenu())
                {
                    this.ChangeToScreen(Ui.Screen.Program);
                }
            };
            // MouseEnter shows the hover image, and the matching MouseLeave handler below restores
            // the normal image of the same button.
            this.Minimize_Button.MouseEnter += (s, e) =>
            {
                SetButtonImage((Button)s, @"Resources/Images/Header/minimize_hover.PNG");
            };
            this.Help_Button.MouseEnter += (s, e) =>
            {
                SetButtonImage((Button)s, @"Resources/Images/Header/help_control_hover.PNG");
            };
            this.Close_Button.MouseEnter += (s, e) =>
            {
                SetButtonImage((Button)s, @"Resources/Images/Header/exit_control_hover.PNG");
            };

            this.Minimize_Button.MouseLeave += (s, e) =>
            {
                SetButtonImage((Button)s, @"Resources/Images/Header/minimize.PNG");
            };
            this.Help_Button.MouseLeave += (s, e) =>
            {
                SetButtonImage((Button)s, @"Resources/Images/Header/help_control.PNG");
            };
            this.Close_Button.MouseLeave += (s, e) =>
            {
                SetButtonImage((Button)s, @"Resources/Images/Header/exit_control.PNG");
            };

            // This runs after the pages and events are set up. GetDevice invokes Connected or
            // Disconnected directly, so both events need subscribers before this call.
            usbProgrammer.TryConnect();


        }

        /// <summary>
        /// Focusable is set first because WPF's Focus does nothing on an element that is not
        /// focusable.
        /// </summary>
        public void FocusProgrammingRectangle()
        {
            headerRectangle.Focusable = true;
            headerRectangle.Focus();
        }

        /// <summary>
        /// The grid is cleared before the add, so it holds at most one page at a time. The page
        /// must be a UserControl, or the cast throws.
        /// </summary>
        public void ShowPage(IPage page)
        {
            this.pageGrid.Children.Clear();
            this.pageGrid.Children.Add((UserControl)page);
        }

        /// <summary>
        /// First every red button is hidden and every grey one shown, then the pair for state is
        /// flipped. The result is a red button on the active screen and grey buttons on all others.
        /// The state must be one of the five keys in the maps, or the indexer throws.
        /// </summary>
        public void ActivateSidebarButton(Ui.Screen state)
        {
            foreach (var redButton in RedButtons.Values)
            {
                redButton.Visibility = System.Windows.Visibility.Hidden;
            }
            foreach (var greyButton in GreyButtons.Values)
            {
                greyButton.Visibility = System.Windows.Visibility.Visible;
            }
            RedButtons[state].Visibility = System.Windows.Visibility.Visible;
            GreyButtons[state].Visibility = System.Windows.Visibility.Hidden;

        }

        /// <summary>
        /// Built lazily on first use: the named XAML buttons are assigned only inside
        /// InitializeComponent, so a field initializer would capture nulls.
        /// </summary>
        private Dictionary<Ui.Screen, System.Windows.Controls.Button> _redButtons;
        private Dictionary<Ui.Screen, System.Windows.Controls.Button> RedButtons
        {
            get
            {
                if (_redButtons == null)
                {
                    _redButtons = new Dictionary<Ui.Screen, Button>()
                {
                    { Ui.Screen.Initialization, Button_Initial_Red },
                    { Ui.Screen.Speed, Button_Speed_Red },
                    { Ui.Screen.Turn, Button_Turn_Red },
                    { Ui.Screen.Review, Button_Review_Red },
                    { Ui.Screen.Program, Button_Program_Red },
                };
                }
                return _redButtons;
            }
        }

        /// <summary>
        /// Same lazy pattern as RedButtons, with the same five keys, so ActivateSidebarButton can
        /// index both maps with one state.
        /// </summary>
        private Dictionary<Ui.Screen, System.Windows.Controls.Button> _greyButtons;
        private Dictionary<Ui.Screen, System.Windows.Controls.Button> GreyButtons
        {
            get
            {
                if (_greyButtons == null)
                {
                    _greyButtons = new Dictionary<Ui.Screen, Button>()
                    {
                            { Ui.Screen.Initialization, Button_Initial_Grey },
                            { Ui.Screen.Speed, Button_Speed_Grey },
                            { Ui.Screen.Turn, Button_Turn_Grey },
                            { Ui.Screen.Review, Button_Review_Grey },
                            { Ui.Screen.Program, Button_Program_Grey },
                    };
                }
                return _greyButtons;
            }
        }

        /// <summary>
        /// Each call decodes the image again and replaces the button's whole Background with a new
        /// ImageBrush.
        /// </summary>
        private void SetButtonImage(Button s, string path)
        {
            // Pack-relative URI into the DaldeVia assembly; the path is relative to its project
            // root.
            BitmapFrame bitmap = BitmapFrame.Create(Application.GetResourceStream(new Uri($"DaldeVia;component/{path}", UriKind.Relative)).Stream);
            ImageBrush imageBrush = new ImageBrush();
            imageBrush.ImageSource = bitmap;
            s.Background = imageBrush;

        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();

        }

        /// <summary>
        /// DragMove is called only while the left button is down, because WPF throws if DragMove
        /// runs without it. Any mouse-down on the window then moves keyboard focus to
        /// headerRectangle.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {


            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
            headerRectangle.Focusable = true;
            headerRectangle.Focus();

        }

        /// <summary>
        /// Focus goes to the header before minimizing, as in Window_MouseDown. The state change is
        /// applied to Application.Current.MainWindow.
        /// </summary>
        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            headerRectangle.Focusable = true;
            headerRectangle.Focus();
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            OpenWebsite(Strings.Mitador_AI_Url);
        }

        /// <summary>
        /// Any maximize is turned straight back into Normal, so the window stays at its designed
        /// size.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {

            if (WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
            }
        }

        private void AI_SERIES_LABEL_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
           
        }

        private void ProductInfo_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            OpenWebsite(Strings.Mitador_AI_Url);
        }

        /// <summary>
        /// Starts the browser executable with the URL as its argument. The returned Process may be
        /// null, hence the null-conditional; disposing it releases only the handle and leaves the
        /// browser running.
        /// </summary>
        public static void OpenWebsite(string url)
        {

            System.Diagnostics.Process.Start(GetDefaultBrowserPath(), url)?.Dispose();
        }

        /// <summary>
        /// Reads the default value of HKCR\http\shell\open\command. With a value such as
        /// "C:\Apps\browser.exe" -- "%1", splitting on quotes gives "", C:\Apps\browser.exe, " --
        /// ", %1, "", and element 1 is the executable path. The value must start with a quoted path
        /// for element 1 to exist.
        /// </summary>
        private static string GetDefaultBrowserPath()
        {


            string urlAssociation = @"http\shell\open\command";

            string result;
            using (RegistryKey browserKey = Registry.ClassesRoot.OpenSubKey(urlAssociation, false))
            {
                result = ((string)browserKey.GetValue(null, null)).Split('"')[1];
            }

            return result;
        }
    }
}
