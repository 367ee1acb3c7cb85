using System.Windows;
using System.Windows.Controls;

namespace Galritec.Framework.Message
{
    /// <summary>
    /// One shared status notice ("Aguarde..."): Show with text opens it, or updates the open one;
    /// Show with no text closes it.
    /// </summary>
    public class StatusMessageViewModel : BaseViewModel
    {
        private string _Message;
        private Window _Window;

        public static StatusMessageViewModel Default { get; set; }

        public string Message { get { return _Message; } set { SetProperty(ref _Message, value); } }

        /// <summary>
        /// The notice is owned by owner, or by the main window when none is given.
        /// </summary>
        public static void Show(string message, Window owner)
        {
            Default.Message = message;

            if (string.IsNullOrEmpty(message))
            {
                if (Default._Window != null)
                {
                    Default._Window.Close();
                    Default._Window = null;
                }

                return;
            }

            if (Default._Window == null)
            {
                var text = new TextBlock { Margin = new Thickness(20) };
                text.SetBinding(TextBlock.TextProperty, "Message");

                // Read before the notice exists: a first window of the application becomes its main
                // window and cannot own itself.
                owner = owner ?? Application.Current.MainWindow;

                Default._Window = new Window
                {
                    Content = text,
                    DataContext = Default,
                    Owner = owner,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize,
                    ShowInTaskbar = false,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                Default._Window.Show();
            }
        }
    }
}
