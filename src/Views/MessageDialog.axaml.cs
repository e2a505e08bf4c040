/*
 * A window that shows a title and a message and closes when its button handler runs.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace ASignClientAvalonia.Views
{
    public partial class MessageDialog : Window
    {
        public MessageDialog()
        {
            InitializeComponent();
        }

        public MessageDialog(string title, string message)
        {
            // The markup must load first, because it creates MessageText.
            InitializeComponent();
            Title = title;
            MessageText.Text = message;
        }

        public void CloseClickHandler(object sender, RoutedEventArgs args)
        {
            Close();
        }
    }
}
