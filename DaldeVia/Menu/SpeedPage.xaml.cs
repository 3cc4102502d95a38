/*
 * Speed-setup page that lets the user enter a minimum and maximum speed in MPH, or switch to an AI
 * mode that hides those inputs. Each text box strips its " MPH" suffix when focused and gets it
 * back when focus leaves, and at that point ParseInput re-reads both boxes into MinSpeed and
 * MaxSpeed and shows at most one error label. Error state is carried by which of the two continue
 * buttons is visible, and the continue handler reads that visibility to decide whether to raise
 * ContinuePress. The slider parts flip AiEnabled and redraw the page for the new mode.
 */
using AI.Logic.Core.Ui;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DaldeVia.Menu
{
    /// <summary>
    /// Interaction logic for SpeedPage.xaml
    /// </summary>
    public partial class SpeedPage : UserControl, ISpeed
    {
        /// <summary>
        /// Decides where the next Return in Max_Speed_TextBox_KeyUp sends focus: 0 means the
        /// minimum box, 1 the maximum box. It flips on each Return and does not track which box
        /// really has focus.
        /// </summary>
        private uint toggleTextBoxFocus = 0;

        public event EventHandler<EventArgs> PreviousPress;
        public event EventHandler<EventArgs> ContinuePress;
        public event EventHandler<EventArgs> ShowInfoModal;

        public SpeedPage()
        {
            InitializeComponent();
            SetupEvents();

            Min_Speed_TextBox.Text = "5 MPH";
            Max_Speed_TextBox.Text = "60 MPH";

            // The defaults are parsed the same way ParseInput does, so MinSpeed starts at 5 and
            // MaxSpeed at 60. Setting Text above raises no LostFocus, so no validation runs yet.
            int.TryParse(Min_Speed_TextBox.Text.Replace(" MPH", ""), out int minSpeed);
            MinSpeed = minSpeed;

            int.TryParse(Max_Speed_TextBox.Text.Replace(" MPH", ""), out int maxSpeed);
            MaxSpeed = maxSpeed;
        }

        public int MinSpeed { get; set; }
        public int MaxSpeed { get; set; }

        public bool AiEnabled { get; set; }

        /// <summary>
        /// Rebuilds the display form from the stored number, e.g. MinSpeed 5 gives "5 MPH"; after a
        /// failed parse the number is 0, giving "0 MPH".
        /// </summary>
        public string MinSpeedText => MinSpeed.ToString() + " MPH";
        public string MaxSpeedText => MaxSpeed.ToString() + " MPH";

        private void SetupEvents()
        {
            // ParseInput(null) refreshes MinSpeed and MaxSpeed from both boxes before
            // ContinuePress is raised; an error it shows hides the button, and nothing is raised.
            this.continueButton.PreviewMouseDown += (s, e) => {
                this.ParseInput(null);

                if (continueButton.Visibility == Visibility.Visible) ContinuePress(this, EventArgs.Empty);
            };

            this.previousButton.PreviewMouseDown += (s, e) => {
                PreviousPress(this, EventArgs.Empty);
            };

            // Leaving a box passes that box, so ParseInput can restore its suffix before both
            // boxes are re-read.
            this.Min_Speed_TextBox.LostFocus += (s, e) => { ParseInput(s as System.Windows.Controls.TextBox); };
            this.Max_Speed_TextBox.LostFocus += (s, e) => { ParseInput(s as System.Windows.Controls.TextBox); };

            Eye.PreviewMouseDown += (s, e) => {
                this.ShowInfoModal(this, EventArgs.Empty);
            };

            MoreInfo.PreviewMouseDown += (s, e) => {
                this.ShowInfoModal(this, EventArgs.Empty);
            };

            // Each of the three slider parts is routed to the same toggle handler.
            AI_Mode_Slider_Select.PreviewMouseDown += (s, e) => { AI_Mode_Slider_Select_PreviewMouseDown(s, e); };
            AI_OFF_SLIDER.PreviewMouseDown += (s, e) => { AI_Mode_Slider_Select_PreviewMouseDown(s, e); };
            AI_ON_SLIDER.PreviewMouseDown += (s, e) => { AI_Mode_Slider_Select_PreviewMouseDown(s, e); };
        }

        /// <summary>
        /// Returns the same fixed text whatever the page state.
        /// </summary>
        public string HeaderString
        {
            get
            {
                return "TEST";
            }
        }

        /// <summary>
        /// Strips the unit for editing: "60 MPH" splits into "60" and "MPH", the unit goes into Tag
        /// and only "60" stays in the box. Text without a space leaves Tag as it was, so a unit
        /// stored earlier still counts in ParseInput.
        /// </summary>
        private void Max_Speed_TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if(sender is System.Windows.Controls.TextBox textBox)
            {
                var splitString = textBox.Text.Split(' ');
                if(splitString.Length > 1)
                {
                    textBox.Tag = splitString[1];
                }
                textBox.Text = splitString[0];
            }
        }

        private void ParseInput(System.Windows.Controls.TextBox textBox)
        {
            // The suffix goes back only on the box that just lost focus, and only if a unit is
            // stored in its Tag. With null, as from the continue button, both boxes are read as
            // they stand.
            if(textBox != null && textBox.Tag != null && !string.IsNullOrEmpty(textBox.Tag.ToString()))
            {
                textBox.Text = textBox.Text + " MPH";
            }

            // Replace removes the suffix before parsing, so "60 MPH" parses as 60. Text such as
            // "abc" fails and leaves 0, which is still written to MinSpeed or MaxSpeed below.
            var minWorks = int.TryParse(Min_Speed_TextBox.Text.Replace(" MPH", ""), out int minSpeed);
            var maxWorks = int.TryParse(Max_Speed_TextBox.Text.Replace(" MPH", ""), out int maxSpeed);
            MaxSpeed = maxSpeed;
            MinSpeed = minSpeed;

            // Reset errors
            this.ShowNoErrors();
              
            // Show errors above
            if(!minWorks || !maxWorks) { 
                this.ShowInvalidNumber(); 
            }

            // ValidInput receives the page itself after MinSpeed and MaxSpeed were updated, so it
            // sees the new values.
            if (!SpeedExtensions.ValidInput(this)) { 
                this.ShowInvalidNumber(); 
            }

            // This check runs last, and only when both boxes parse, so a box that does not parse
            // keeps the invalid-number label showing.
            if (minWorks && maxWorks && maxSpeed < minSpeed)
            {
                // With min 50 and max 20, both parse and 20 < 50, so the mismatch label replaces
                // any invalid-number label set by ValidInput above.
                this.ShowMismatchSpeeds();
            }

        }

        /// <summary>
        /// Each error method hides the other error label and swaps the active continue button for
        /// the inactive one. This one serves both boxes, though its label is named for the maximum.
        /// </summary>
        private void ShowInvalidNumber()
        {
            labelErrorSpeedsWrong.Visibility = Visibility.Hidden;
            labelErrorMaxNotNumber.Visibility = Visibility.Visible;
            continueButton.Visibility = Visibility.Hidden;
            continueButtonInactive.Visibility = Visibility.Visible;
        }

        private void ShowMismatchSpeeds()
        {
            labelErrorMaxNotNumber.Visibility = Visibility.Hidden;
            labelErrorSpeedsWrong.Visibility = Visibility.Visible;
            continueButton.Visibility = Visibility.Hidden;
            continueButtonInactive.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// ParseInput calls this first, so errors from the previous check do not linger.
        /// </summary>
        private void ShowNoErrors()
        {
            this.labelErrorSpeedsWrong.Visibility = Visibility.Hidden;
            this.labelErrorMaxNotNumber.Visibility = Visibility.Hidden;
            this.continueButton.Visibility = Visibility.Visible;
            this.continueButtonInactive.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Same stripping as Max_Speed_TextBox_GotFocus, for the minimum box.
        /// </summary>
        private void Min_Speed_TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is System.Windows.Controls.TextBox textBox)
            {
                var splitString = textBox.Text.Split(' ');
                if (splitString.Length > 1)
                {
                    textBox.Tag = splitString[1];
                }
                textBox.Text = splitString[0];
            }
        }

        private void Max_Speed_TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // The first Return moves focus to the minimum box, the next to the maximum box.
            // Whenever focus actually moves, the box it leaves raises LostFocus and is validated.
            if (e.Key == Key.Return)
            {
                if (this.toggleTextBoxFocus == 0)
                {
                    Min_Speed_TextBox.Focus();
                    toggleTextBoxFocus = 1;
                }
                else
                {
                    Max_Speed_TextBox.Focus();
                    toggleTextBoxFocus = 0;
                }
            }
        }

        /// <summary>
        /// The parameter shadows the AiEnabled property. AI mode hides the inputs, their labels and
        /// both error labels but leaves the continue buttons as they are, so a disabled continue
        /// stays disabled. Turning AI off shows the inputs again but not the error labels, which
        /// return only on the next ParseInput.
        /// </summary>
        private void ShowHideBasedOnAiModeStatus(bool AiEnabled)
        {
            if (AiEnabled)
            {
                AI_ON_SLIDER.Visibility = Visibility.Visible;
                AI_OFF_SLIDER.Visibility = Visibility.Hidden;

                ManualMode.Foreground = Brushes.White;
                AIMode.Foreground = Brushes.Red;

                Max_Speed_TextBox.Visibility = Visibility.Hidden;
                Min_Speed_TextBox.Visibility = Visibility.Hidden;
                maxSpeedLabel.Visibility = Visibility.Hidden;
                minSpeedLabel.Visibility = Visibility.Hidden;
                adjustSpeedLabel.Visibility = Visibility.Hidden;
                labelErrorMaxNotNumber.Visibility = Visibility.Hidden;
                labelErrorSpeedsWrong.Visibility = Visibility.Hidden;
            }
            else
            {
                AI_ON_SLIDER.Visibility = Visibility.Hidden;
                AI_OFF_SLIDER.Visibility = Visibility.Visible;

                ManualMode.Foreground = Brushes.Red;
                AIMode.Foreground = Brushes.White;

                Max_Speed_TextBox.Visibility = Visibility.Visible;
                Min_Speed_TextBox.Visibility = Visibility.Visible;
                maxSpeedLabel.Visibility = Visibility.Visible;
                minSpeedLabel.Visibility = Visibility.Visible;
                adjustSpeedLabel.Visibility = Visibility.Visible;
            }
        }

        private void AI_Mode_Slider_Select_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Flip first, then redraw with the new value, so the visuals match AiEnabled after
            // each press.
            this.AiEnabled = !this.AiEnabled;
            this.ShowHideBasedOnAiModeStatus(AiEnabled);
        }
    }
}
