/*
 * A modal info page that raises ContinuePress when its Continue button is pressed.
 */
using AI.Logic.Core.Ui;
using System;
using System.Windows.Controls;

namespace DaldeVia.Menu
{
    /// <summary>
    /// Interaction logic for EyePage.xaml
    /// </summary>
    public partial class EyePage : UserControl, IModal
    {
        public event EventHandler<EventArgs> ContinuePress;

        public EyePage()
        {
            InitializeComponent();

            // Fires on the press itself, before any Click.
            ContinueButton.PreviewMouseDown += (s, e) =>
            {
                ContinuePress(this, EventArgs.Empty);
            };
        }
    }
}
