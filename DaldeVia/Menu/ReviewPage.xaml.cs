/*
 * Code-behind for a summary screen that copies the settings read from the sensitivity and speed
 * pages into its own labels before the user confirms. Presses on the previous and continue buttons
 * are passed on as PreviousPress and ContinuePress. ShowSensitivityData and ShowSpeedData read
 * only interface properties and touch separate labels. They can therefore be called in either
 * order, and called again whenever the source pages change.
 */
using AI.Logic.Core.Ui;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

namespace DaldeVia.Menu
{
    /// <summary>
    /// Interaction logic for ReviewPage.xaml
    /// </summary>
    public partial class ReviewPage : UserControl, IReview
    {
        public event EventHandler<EventArgs> PreviousPress;
        public event EventHandler<EventArgs> ContinuePress;

        public ReviewPage()
        {
            InitializeComponent();
            this.PreviousButton.PreviewMouseDown += (s, e) => { this.PreviousPress(this, EventArgs.Empty); };
            this.ContinueButton.PreviewMouseDown += (s, e) => { this.ContinuePress(this, EventArgs.Empty); };
        }

        /// <summary>
        /// The text is copied even when turn detection is off and is then only hidden, so it
        /// reappears unchanged if a later call sees TurnEnabled as true.
        /// </summary>
        public void ShowSensitivityData(ISensitivity sensitivityPage)
        {
            this.sensitivity.Content = sensitivityPage.TurnSensitivityString;
            this.turnAngle.Content = sensitivityPage.TurnAngleString;

            if (sensitivityPage.TurnEnabled)
            {
                this.turnDetectionMode.Content = "ON";

                this.turnAngle.Visibility = Visibility.Visible;
                this.sensitivity.Visibility = Visibility.Visible;
                this.sensitivityLabel.Visibility = Visibility.Visible;
                this.turnAngleLabel.Visibility = Visibility.Visible;
            }
            else
            {
                this.turnDetectionMode.Content = "OFF";
                this.turnAngle.Visibility = Visibility.Hidden;
                this.sensitivity.Visibility = Visibility.Hidden;
                this.sensitivityLabel.Visibility = Visibility.Hidden;
                this.turnAngleLabel.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The speed fields are shown only when AI mode is off. This is the reverse of the turn
        /// fields above, which are shown only when turn detection is on.
        /// </summary>
        public void ShowSpeedData(ISpeed speedPage)
        {
            this.MaxSpeed.Content = speedPage.MaxSpeedText;
            this.MinSpeed.Content = speedPage.MinSpeedText;

            if (speedPage.AiEnabled)
            {
                this.AIMode.Content = "ON";
                this.minSpeedLabel.Visibility = Visibility.Hidden;
                this.maxSpeedLabel.Visibility = Visibility.Hidden;
                this.MinSpeed.Visibility = Visibility.Hidden;
                this.MaxSpeed.Visibility = Visibility.Hidden;
            }
            else
            {
                this.AIMode.Content = "OFF";
                this.minSpeedLabel.Visibility = Visibility.Visible;
                this.maxSpeedLabel.Visibility = Visibility.Visible;
                this.MinSpeed.Visibility = Visibility.Visible;
                this.MaxSpeed.Visibility = Visibility.Visible;
            }

        } 
    }
}
