/*
 * Code-behind for a connect screen: a mouse press on ContinueButton is passed on as the page's own
 * ContinuePress event, with the page itself as the sender.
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
    /// Interaction logic for ConnectPage.xaml
    /// </summary>
    public partial class ConnectPage : UserControl, IConnect
    {
        public event EventHandler<EventArgs> ContinuePress;

        public ConnectPage()
        {
            InitializeComponent();
            this.ContinueButton.PreviewMouseDown += (s, e) => { this.ContinuePress(this, EventArgs.Empty); };
        }
    }
}
