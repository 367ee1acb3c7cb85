/*
 * Backs the message box. The caller sets Message, Title, BoxImage and BoxButton, and the derived
 * Icon and visibility properties follow them through the change notices each setter raises. Each
 * button runs ReturnCommand with its MessageBoxResult, which is stored in Return before Window is
 * closed, so the caller reads Return once the window has ended. Window must be set before any
 * button is pressed, as WindowMessage's constructor does.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Galritec.Integrador.Framework;

namespace Galritec.Framework.Message
{
    /// <summary>
    /// Message box: the buttons shown follow BoxButton, and Return holds the one pressed (None when
    /// the window is closed otherwise).
    /// </summary>
    public class WindowMessageViewModel : BaseViewModel
    {
        private string _Message;
        private string _Title;
        private MessageBoxImage _BoxImage;
        private MessageBoxButton _BoxButton;
        private MessageBoxResult _Return;
        private Window _Window;

        #region Construtor
        public WindowMessageViewModel()
        {
            this.ReturnCommand = new RelayCommand(ReturnExecute);
        }
        #endregion

        #region Propriedades

        public string Message { get { return _Message; } set { SetProperty(ref _Message, value); } }

        public string Title { get { return _Title; } set { SetProperty(ref _Title, value); } }

        public MessageBoxImage BoxImage
        {
            get { return _BoxImage; }
            set
            {
                // Icon has no storage of its own, so its change is raised here for the binding to
                // read it again.
                SetProperty(ref _BoxImage, value);
                OnPropertyChanged("Icon");
            }
        }

        public MessageBoxButton BoxButton
        {
            get { return _BoxButton; }
            set
            {
                // The three visibility properties are computed from BoxButton, so each is
                // announced after it changes; e.g. YesNoCancel shows Yes/No and Cancel but hides
                // OK.
                SetProperty(ref _BoxButton, value);
                OnPropertyChanged("OkVisibility");
                OnPropertyChanged("CancelVisibility");
                OnPropertyChanged("YesNoVisibility");
            }
        }

        public MessageBoxResult Return { get { return _Return; } set { SetProperty(ref _Return, value); } }

        public Window Window { get { return _Window; } set { SetProperty(ref _Window, value); } }

        /// <summary>
        /// The system icon for BoxImage; None gives no icon.
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                // Aliases such as Stop or Exclamation share the number of Error or Warning and so
                // take the same icon.
                System.Drawing.Icon icon = BoxImage == MessageBoxImage.Error ? System.Drawing.SystemIcons.Error
                    : BoxImage == MessageBoxImage.Question ? System.Drawing.SystemIcons.Question
                    : BoxImage == MessageBoxImage.Warning ? System.Drawing.SystemIcons.Warning
                    : BoxImage == MessageBoxImage.Information ? System.Drawing.SystemIcons.Information : null;

                // Converts the GDI icon handle to a WPF bitmap at the icon's own size, since
                // Int32Rect.Empty takes the whole source.
                return icon == null ? null : Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
        }

        /// <summary>
        /// OK appears for OK and OKCancel; with YesNo or YesNoCancel it is collapsed.
        /// </summary>
        public Visibility OkVisibility { get { return BoxButton == MessageBoxButton.OK || BoxButton == MessageBoxButton.OKCancel ? Visibility.Visible : Visibility.Collapsed; } }

        public Visibility CancelVisibility { get { return BoxButton == MessageBoxButton.OKCancel || BoxButton == MessageBoxButton.YesNoCancel ? Visibility.Visible : Visibility.Collapsed; } }

        public Visibility YesNoVisibility { get { return BoxButton == MessageBoxButton.YesNo || BoxButton == MessageBoxButton.YesNoCancel ? Visibility.Visible : Visibility.Collapsed; } }

        #endregion

        #region Comandos

        /// <summary>
        /// Takes the MessageBoxResult of the button pressed.
        /// </summary>
        public ICommand ReturnCommand { get; private set; }

        #endregion

        #region Metodos

        private void ReturnExecute(object result)
        {
            // The cast requires a MessageBoxResult parameter; Return is set before Close so it is
            // in place when the caller's ShowDialog returns.
            this.Return = (MessageBoxResult)result;
            this.Window.Close();
        }

        #endregion
    }
}
