/*
 * A modal speed-info page that raises ContinuePress as soon as its Continue button is pressed.
 */
using AI.Logic.Core.Ui;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DaldeVia.Menu
{
    /// <summary>
    /// Interaction logic for SpeedInfoPage.xaml
    /// </summary>
    public partial class SpeedInfoPage : UserControl, IModal
    {
        public event EventHandler<EventArgs> ContinuePress;


        public SpeedInfoPage()
        {
            InitializeComponent();

            // PreviewMouseDown tunnels, so this fires on the press.
            ContinueButton.PreviewMouseDown += (s, e) =>
            {
                this.ContinuePress(this, EventArgs.Empty);
            };
        }


    }
}
