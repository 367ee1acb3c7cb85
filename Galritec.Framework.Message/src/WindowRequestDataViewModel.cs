/*
 * Backs a dialog that asks the user for one value. The caller fills Title, MessageValidation and
 * either Items or AcceptValue, then calls Initialize to choose between the list and the text box.
 * Confirm picks the value by mode, rejects a missing one with a warning and leaves the dialog
 * open, and otherwise stores it in Result and closes with DialogResult true; Cancel closes with
 * false and leaves Result null.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Galritec.Cloud.Model;
using Galritec.Integrador.Framework;

namespace Galritec.Framework.Message
{
    /// <summary>
    /// Asks one value: a choice from Items when there are items, otherwise typed text, read as a
    /// decimal when AcceptValue was set from a decimal default.
    /// </summary>
    public class WindowRequestDataViewModel : BaseViewModel
    {
        private string _Title;
        private string _MessageValidation;
        /// <summary>
        /// Typed as object and read through its string form when a number is expected.
        /// </summary>
        private object _TextValue;
        /// <summary>
        /// A non-null value switches the text box to number mode; after a confirm it holds the
        /// number accepted.
        /// </summary>
        private decimal? _AcceptValue;
        private SelectItem _SelectedItem;
        private ObservableCollection<SelectItem> _Items;
        private RequestData _Result;
        private Visibility _TextVisibility;
        private Visibility _ListVisibility;

        #region Construtor
        public WindowRequestDataViewModel()
        {
            this.ConfirmCommand = new RelayCommand(ConfirmExecute);
            this.CancelCommand = new RelayCommand(CancelExecute);
        }
        #endregion

        #region Propriedades

        public string Title { get { return _Title; } set { SetProperty(ref _Title, value); } }

        /// <summary>
        /// Shown when the value confirmed is missing or not a number.
        /// </summary>
        public string MessageValidation { get { return _MessageValidation; } set { SetProperty(ref _MessageValidation, value); } }

        public object TextValue { get { return _TextValue; } set { SetProperty(ref _TextValue, value); } }

        public decimal? AcceptValue { get { return _AcceptValue; } set { SetProperty(ref _AcceptValue, value); } }

        public SelectItem SelectedItem { get { return _SelectedItem; } set { SetProperty(ref _SelectedItem, value); } }

        public ObservableCollection<SelectItem> Items { get { return _Items; } set { SetProperty(ref _Items, value); } }

        /// <summary>
        /// Null until a value is confirmed.
        /// </summary>
        public RequestData Result { get { return _Result; } set { SetProperty(ref _Result, value); } }

        public Visibility TextVisibility { get { return _TextVisibility; } set { SetProperty(ref _TextVisibility, value); } }

        public Visibility ListVisibility { get { return _ListVisibility; } set { SetProperty(ref _ListVisibility, value); } }

        #endregion

        #region Comandos

        public ICommand ConfirmCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        #endregion

        #region Metodos

        /// <summary>
        /// Shows the list or the text box, depending on Items.
        /// </summary>
        public void Initialize()
        {
            // Any non-null Items, even an empty one, shows the list; with nothing to select,
            // Confirm then only shows the warning.
            ListVisibility = Items == null ? Visibility.Collapsed : Visibility.Visible;
            TextVisibility = Items == null ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ConfirmExecute(object window)
        {
            object value = TextValue;
            decimal number;

            // Items takes precedence over AcceptValue, so with both set the selection is returned
            // and no number is parsed.
            if (Items != null)
            {
                value = SelectedItem;
            }
            else if (AcceptValue != null)
            {
                // Text that does not parse becomes null and is rejected below; e.g. "abc" fails,
                // while "0" passes as the number zero.
                value = decimal.TryParse(Convert.ToString(TextValue), out number) ? (object)number : null;
            }

            // The string test also rejects empty text and any item whose ToString is empty.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                GalritecMessage.ShowMessage(MessageValidation, Title, MessageBoxImage.Warning, MessageBoxButton.OK);
                return;
            }

            if (value is decimal)
            {
                // Writes the accepted number back so the caller can read it from AcceptValue as
                // well as from Result.
                AcceptValue = (decimal)value;
            }

            this.Result = new RequestData { Value = value };
            (window as Window).DialogResult = true;
        }

        private void CancelExecute(object window)
        {
            (window as Window).DialogResult = false;
        }

        #endregion
    }
}
