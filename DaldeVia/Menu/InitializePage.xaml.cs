/*
 * Code-behind for a setup start screen that passes on presses on two buttons as the RunSetup and
 * RunDefaults events. Each of the two buttons has an inactive twin. ShowSetupButton and
 * HideSetupButton switch both pairs together, so after either call only one version of each button
 * is visible. The two status methods rewrite one label's text and colour to show whether the
 * controller is connected.
 */
using AI.Logic.Core.Ui;
using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

namespace DaldeVia.Menu
{
    /// <summary>
    /// Interaction logic for InitializePage.xaml
    /// </summary>
    public partial class InitializePage : UserControl, IInitialization
    {
        public InitializePage()
        {
            InitializeComponent();
            this.runSetUp.PreviewMouseDown += (s, e) => { this.RunSetup(this, EventArgs.Empty); };
            this.restoreDefaults.PreviewMouseDown += (s, e) => { this.RunDefaults(this, EventArgs.Empty); };
        }

        /// <summary>
        /// Shows both active buttons and hides their inactive twins; HideSetupButton below does the
        /// exact reverse.
        /// </summary>
        public void ShowSetupButton()
        {
            this.runSetUp.Visibility = Visibility.Visible;
            this.runSetUpInActive.Visibility = Visibility.Hidden;

            this.restoreDefaults.Visibility = Visibility.Visible;
            this.restoreDefaultsInActive.Visibility = Visibility.Hidden;

        }
        public void HideSetupButton()
        {
            this.runSetUp.Visibility = Visibility.Hidden;
            this.runSetUpInActive.Visibility = Visibility.Visible;

            this.restoreDefaults.Visibility = Visibility.Hidden;
            this.restoreDefaultsInActive.Visibility = Visibility.Visible;

        }

        public event EventHandler<EventArgs> RunDefaults;
        public event EventHandler<EventArgs> RunSetup;

        public void SetConnectionStatusGreen()
        {
            // Letters are separated by U+2008 punctuation spaces and words by ordinary spaces,
            // which spreads the text out; keep that spacing when changing the message.
            this.connectionStatus.Content = "c\u2008o\u2008n\u2008t\u2008r\u2008o\u2008l\u2008l\u2008e\u2008r   c\u2008o\u2008n\u2008n\u2008e\u2008c\u2008t\u2008e\u2008d";
            this.connectionStatus.Foreground = Brushes.Green;
        }

        public void SetConnectionStatusRed()
        {
            this.connectionStatus.Content = "p\u2008l\u2008e\u2008a\u2008s\u2008e   c\u2008o\u2008n\u2008n\u2008e\u2008c\u2008t   c\u2008o\u2008n\u2008t\u2008r\u2008o\u2008l\u2008l\u2008e\u2008r";
            this.connectionStatus.Foreground = Brushes.Red;
        }
    }
}
