/*
 * Code-behind for a programming progress screen. ShowProgress switches between an in-progress
 * layout, which has a progress bar and a do-not-disconnect notice, and a finished layout. A press
 * on ContinueButton is passed on as ContinuePress.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using AI.Logic.Core.Ui;

namespace DaldeVia.Menu
{
    /// <summary>
    /// Interaction logic for ProgramPage.xaml
    /// </summary>
    public partial class ProgramPage : UserControl, IProgram
    {
        public ProgramPage()
        {
            InitializeComponent();
            this.ContinueButton.PreviewMouseDown += (s, e) => { this.ContinuePress(this, EventArgs.Empty); }; ;
        }

        /// <summary>
        /// While done is false the bar takes percent and the continue button stays hidden behind
        /// its inactive copy. With done true the success view and continue button appear, percent
        /// is ignored, and the bar keeps the last value it was given.
        /// </summary>
        public void ShowProgress( int percent, bool done = false)
        {
            
            if(!done)
            {
                this.inActiveFinish.Visibility = Visibility.Visible;
                this.ContinueButton.Visibility = Visibility.Hidden;
                this.DoNotDisconnect.Visibility = Visibility.Visible;
                this.Programming.Visibility = Visibility.Visible;
                this.success.Visibility = Visibility.Hidden;
                this.ProgressBar.Value = percent;
            }
            
            if(done)
            {
                this.inActiveFinish.Visibility = Visibility.Hidden;
                this.ContinueButton.Visibility = Visibility.Visible;
                this.DoNotDisconnect.Visibility = Visibility.Hidden;
                this.Programming.Visibility = Visibility.Hidden;
                this.success.Visibility = Visibility.Visible;
            }
        }
         

        public event EventHandler<EventArgs> ContinuePress;
    }
}
