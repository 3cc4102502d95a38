/*
 * Provides a WPF user control that implements IDisconnect; its constructor only loads the XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using AI.Logic.Core.Ui;

namespace DaldeVia.Menu
{
    public partial class DisconnectPage : UserControl, IDisconnect
    {
        public DisconnectPage()
        {
            // Named elements from the markup are null until this call runs.
            InitializeComponent();
        }
    }
}
