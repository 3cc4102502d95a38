/*
 * Code-behind for a screen where turn detection is switched on or off and its angle and time
 * sensitivity are stepped with arrow buttons. The chosen values are exposed through ISensitivity
 * properties and formatted strings that ReviewPage reads. The constructor sets defaults, hides
 * every turn control, and then calls SetOnOffSliderVisibility so the display matches TurnEnabled.
 * Each press on the switch or on either slider image flips TurnEnabled and redraws. Navigation and
 * info presses are passed on as events.
 */
using AI.Logic.Core;
using AI.Logic.Core.Ui;
using System;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

namespace DaldeVia.Menu
{
    /// <summary>
    /// Interaction logic for SensitivityPage.xaml
    /// </summary>
    public partial class SensitivityPage : UserControl, ISensitivity
    {
        public SensitivityPage()
        {
            InitializeComponent();
            SetupEvents();


            // Defaults are turn detection on, 15 degrees and 1000 ms, which format as "15°" and
            // "1000 ms".
            TurnEnabled = true;
            TurnAngle = 15;
            TurnSensitivityMilliseconds = 1000;

            TURNANGLE_LABEL.Visibility = Visibility.Hidden;
            SENSITIVITY_LABEL.Visibility = Visibility.Hidden;
            this.DownArrow_TurnAngle.Visibility = Visibility.Hidden;
            this.ArrowUp_TurnAngle.Visibility = Visibility.Hidden;
            this.ArrowUp_Sensitivity.Visibility = Visibility.Hidden;
            this.ArrowDown_Sensitivity.Visibility = Visibility.Hidden;
            this.Sensitivity.Visibility = Visibility.Hidden;
            this.turnAngle.Visibility = Visibility.Hidden;


            SetOnOffSliderVisibility(TurnEnabled);
        }


        public event EventHandler<EventArgs> PreviousPress;
        public event EventHandler<EventArgs> ContinuePress;
        public event EventHandler<EventArgs> ShowInfoModal;

        public bool TurnEnabled { get; set; }
        public int TurnAngle { get; set; }
        public int TurnSensitivityMilliseconds { get; set; }

        /// <summary>
        /// Appends " ms" to the stored milliseconds, so 1000 reads "1000 ms"; ReviewPage shows this
        /// text as the sensitivity value.
        /// </summary>
        public string TurnSensitivityString
        {
            get
            {
                return TurnSensitivityMilliseconds.ToString() + " ms";
            }
        }

        /// <summary>
        /// Appends a degree sign, so 15 reads "15°".
        /// </summary>
        public string TurnAngleString
        {
            get
            {
                return TurnAngle.ToString() + "°";
            }
        }

        public void SetupEvents()
        {
            this.previousButton.PreviewMouseDown += (s, e) => { this.PreviousPress(this, EventArgs.Empty); };
            this.continueButton.PreviewMouseDown += (s, e) => { this.ContinuePress(this, EventArgs.Empty); };
            // The eye icon and the MoreInfo element both raise the same ShowInfoModal event.
            this.Eye.PreviewMouseDown += (s, e) => { this.ShowInfoModal(this, EventArgs.Empty); };
            this.MoreInfo.PreviewMouseDown += (s, e) => { this.ShowInfoModal(this, EventArgs.Empty); };
            // The switch and both slider images share one handler, so a press on any of them
            // inverts the current state rather than setting a fixed one.
            this.Sensitivity_Select_On_Off.PreviewMouseDown += (s, e) => { this.Sensitivity_Select_On_Off_PreviewMouseDown(s, e); };
            this.ON_SLIDER.PreviewMouseDown += (s, e) => { this.Sensitivity_Select_On_Off_PreviewMouseDown(s, e); };
            this.OFF_SLIDER.PreviewMouseDown += (s, e) => { this.Sensitivity_Select_On_Off_PreviewMouseDown(s, e); };
        }

        private void Sensitivity_Select_On_Off_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Toggles rather than sets, so the state depends on how many presses there have been;
            // the visibility is then redrawn from the new value.
            TurnEnabled = !TurnEnabled;
            SetOnOffSliderVisibility(TurnEnabled);
        }


        /// <summary>
        /// When on is true, shows the ON slider, both arrow pairs, both values and their captions,
        /// with the On text white and the Off text red. When on is false, hides them all, shows the
        /// OFF slider and swaps the colours.
        /// </summary>
        private void SetOnOffSliderVisibility(bool on)
        {
            if (on)
            {
                this.ON_SLIDER.Visibility = Visibility.Visible;
                this.OFF_SLIDER.Visibility = Visibility.Hidden;
                this.OnSensitivity.Foreground = Brushes.White;
                this.OffSensitivity.Foreground = Brushes.Red;

                this.turnAngle.Visibility = Visibility.Visible;
                this.Sensitivity.Visibility = Visibility.Visible;
                this.ArrowDown_Sensitivity.Visibility = Visibility.Visible;
                this.ArrowUp_Sensitivity.Visibility = Visibility.Visible;

                this.DownArrow_TurnAngle.Visibility = Visibility.Visible;
                this.ArrowUp_TurnAngle.Visibility = Visibility.Visible;

                TURNANGLE_LABEL.Visibility = Visibility.Visible;
                SENSITIVITY_LABEL.Visibility = Visibility.Visible;
            }
            else
            {
                TURNANGLE_LABEL.Visibility = Visibility.Hidden;
                SENSITIVITY_LABEL.Visibility = Visibility.Hidden;
                this.DownArrow_TurnAngle.Visibility = Visibility.Hidden;
                this.ArrowUp_TurnAngle.Visibility = Visibility.Hidden;
                this.ArrowUp_Sensitivity.Visibility = Visibility.Hidden;
                this.ArrowDown_Sensitivity.Visibility = Visibility.Hidden;
                this.Sensitivity.Visibility = Visibility.Hidden;
                this.turnAngle.Visibility = Visibility.Hidden;
                this.ON_SLIDER.Visibility = Visibility.Hidden;
                this.OFF_SLIDER.Visibility = Visibility.Visible;
                this.OnSensitivity.Foreground = Brushes.Red;
                this.OffSensitivity.Foreground = Brushes.White;
            }
        }

        

        private void ArrowDown_Sensitivity_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Steps down by 100 ms only while the value is above 100, so from the default 1000 the
            // lowest value reached is 100. The label is refreshed even when nothing changed.
            if(TurnSensitivityMilliseconds > 100)
            {
               TurnSensitivityMilliseconds -= 100;
            }

            this.Sensitivity.Content = TurnSensitivityString;
        }

        private void ArrowUp_Sensitivity_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Adds 100 ms while the value is still below Limits.TurnSensitivity. For example, with
            // a limit of 2000, a press at 1900 gives 2000, and later presses only refresh the
            // label.
            if(TurnSensitivityMilliseconds < Limits.TurnSensitivity)
            {
               TurnSensitivityMilliseconds += 100; 
            }
            
             
            this.Sensitivity.Content = TurnSensitivityString;
        }

        private void ArrowUp_TurnAngle_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Steps up one degree while the value is below Limits.TurnAngle; at the limit a press
            // only refreshes the label.
            if (TurnAngle < Limits.TurnAngle)
            {
                TurnAngle += 1;
            }

            this.turnAngle.Content = TurnAngleString;
        }

        private void DownArrow_TurnAngle_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The floor is 0 degrees, so from the default of 15, fifteen presses reach 0.
            if (TurnAngle > 0)
            {
                TurnAngle -= 1;
            }

            this.turnAngle.Content = TurnAngleString;
        }
        
    }
}
