/*
 * Defines the main window, whose code only loads its markup layout.
 */
using Avalonia.Controls;

namespace ASignClientAvalonia.Views
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
