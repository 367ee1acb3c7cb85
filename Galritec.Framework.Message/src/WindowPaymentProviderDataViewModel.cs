/*
 * Backs a dialog that reads one piece of data for a payment provider. The caller sets the limits
 * and calls Initialize, and each button passes its window to its command: Back and Cancel close it
 * with DialogResult false, and Confirm checks the text and closes with true. The caller then reads
 * Result to tell the three outcomes apart, since DialogResult false alone does not say which.
 */
using System.Windows;
using System.Windows.Input;
using Galritec.Integrador.Framework;

namespace Galritec.Framework.Message
{
    /// <summary>
    /// Payment-provider input: the text must have MinLength..MaxLength characters and, when
    /// Precision is set, be a number; it is returned with Precision decimals.
    /// </summary>
    internal class WindowPaymentProviderDataViewModel : BaseViewModel
    {
        private string _Title;
        private string _Type;
        /// <summary>
        /// Null means any text is accepted; a value turns on number checking and gives the count of
        /// decimals in the result.
        /// </summary>
        private int? _Precision;
        private int _MinLength;
        private int _MaxLength;
        private string _Value;
        /// <summary>
        /// Null until one of the three commands runs.
        /// </summary>
        private PaymentRequestDataResult _Result;

        #region Construtor
        public WindowPaymentProviderDataViewModel()
        {
            this.BackCommand = new RelayCommand(BackExecute);
            this.CancelCommand = new RelayCommand(CancelExecute);
            this.ConfirmCommand = new RelayCommand(ConfirmExecute);
        }
        #endregion

        #region Propriedades

        public string Title { get { return _Title; } set { SetProperty(ref _Title, value); } }

        /// <summary>
        /// The provider's name for the kind of data asked; kept as given.
        /// </summary>
        public string Type { get { return _Type; } set { SetProperty(ref _Type, value); } }

        public int? Precision { get { return _Precision; } set { SetProperty(ref _Precision, value); } }

        public int MinLength { get { return _MinLength; } set { SetProperty(ref _MinLength, value); } }

        public int MaxLength { get { return _MaxLength; } set { SetProperty(ref _MaxLength, value); } }

        public string Value { get { return _Value; } set { SetProperty(ref _Value, value); } }

        public PaymentRequestDataResult Result { get { return _Result; } set { SetProperty(ref _Result, value); } }

        #endregion

        #region Comandos

        public ICommand BackCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public ICommand ConfirmCommand { get; set; }

        #endregion

        #region Metodos

        /// <summary>
        /// Starts from an empty value.
        /// </summary>
        public void Initialize()
        {
            Value = string.Empty;
        }

        private void BackExecute(object window)
        {
            // Each command expects the Window itself as its parameter.
            this.Result = new PaymentRequestDataResult { Back = true };
            (window as Window).DialogResult = false;
        }

        private void CancelExecute(object window)
        {
            this.Result = new PaymentRequestDataResult { Cancel = true };
            (window as Window).DialogResult = false;
        }

        private void ConfirmExecute(object window)
        {
            var value = Value ?? string.Empty;
            decimal number;

            // A null Value counts as empty text, so with MinLength above zero it fails the length
            // check; length is measured on the text as typed, before any rounding.
            if (value.Length < MinLength || value.Length > MaxLength || (Precision != null && !decimal.TryParse(value, out number)))
            {
                // Returning here leaves the dialog open so the user can correct the text.
                GalritecMessage.ShowMessage(string.Format("Informe um valor {0}de {1} a {2} caracteres.", Precision != null ? "numérico " : "", MinLength, MaxLength), Title, MessageBoxImage.Warning, MessageBoxButton.OK);
                return;
            }

            if (Precision != null)
            {
                // Parsing cannot fail here because the check above already passed; the F format
                // rounds to a fixed count of decimals, e.g. 3.14159 with Precision 2 becomes 3.14
                // under a culture using a dot.
                value = decimal.Parse(value).ToString("F" + Precision);
            }

            this.Result = new PaymentRequestDataResult { Value = value };
            (window as Window).DialogResult = true;
        }

        #endregion
    }
}
