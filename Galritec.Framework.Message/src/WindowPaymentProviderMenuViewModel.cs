/*
 * Drives the payment menu dialog. The user picks an entry with the selection and Confirm, or by
 * number keys, or leaves with Back or Cancel. Every path stores a new PaymentMenuResult in Result
 * and then closes the window by setting DialogResult. Back, Cancel and Confirm get the window as
 * their command parameter, while NumberCommand uses the Window property, which has to be set
 * before numbers are typed. Initialize must follow setting Items, since it selects the first
 * entry.
 */
using Galritec.Framework;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System;
using System.Linq;
using Galritec.Integrador.Framework;
namespace Galritec.Framework.Message
{
    internal class WindowPaymentProviderMenuViewModel : BaseViewModel
    {
        private string _Title;
        private ObservableCollection<PaymentMenuItem> _Items;
        private PaymentMenuItem _SelectedItem;
        private PaymentMenuResult _Result;
        private Window _Window;
        /// <summary>
        /// Digits typed so far for a multi-digit choice; null before the first digit and after a
        /// reset.
        /// </summary>
        private string _MenuNumber;

        #region Construtor
        public WindowPaymentProviderMenuViewModel()
        {
            this.BackCommand = new RelayCommand(BackExecute);
            this.CancelCommand = new RelayCommand(CancelExecute);
            this.ConfirmCommand = new RelayCommand(ConfirmExecute);
            this.NumberCommand = new RelayCommand(NumberExecute);
        }
        #endregion
        #region Propriedades

        public string Title { get { return _Title; } set { SetProperty(ref _Title, value); } }

        /// <summary>
        /// Metodo para definir os index.
        /// </summary>
        public ObservableCollection<PaymentMenuItem> Items { get { return _Items; } set { SetProperty(ref _Items, value); } }

        public PaymentMenuItem SelectedItem { get { return _SelectedItem; } set { SetProperty(ref _SelectedItem, value); } }

        public PaymentMenuResult Result { get { return _Result; } set { SetProperty(ref _Result, value); } }

        /// <summary>
        /// Window requerencia
        /// </summary>
        public Window Window { get { return _Window; } set { SetProperty(ref _Window, value); } }

        #endregion      
        #region Comandos

        public ICommand BackCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public ICommand ConfirmCommand { get; set; }

        public ICommand NumberCommand { get; set; }

        #endregion
        #region Metodos

        public void Initialize()
        {
            // Null Items makes FirstOrDefault throw; an empty list leaves no selection.
            SelectedItem = Items.FirstOrDefault();
        }

        /// <summary>
        /// Only Back is set, so SelectedIndex stays 0. DialogResult false closes the dialog without
        /// confirming.
        /// </summary>
        private void BackExecute(object window)
        {
            this.Result = new PaymentMenuResult
            {
                Back = true
            }; ;
            (window as Window).DialogResult = false;
        }
        private void CancelExecute(object window)
        {
            this.Result = new PaymentMenuResult
            {
                Cancel = true
            }; ;
            (window as Window).DialogResult = false;
        }

        private void ConfirmExecute(object window)
        {
            // SelectedIndex carries the item's Id, not its position in Items; with no selected
            // item this line throws.
            this.Result = new PaymentMenuResult { SelectedIndex = this.SelectedItem.Id };
            (window as Window).DialogResult = true;
        }

        private void NumberExecute(object obj)
        {
            if(obj == null)
            {
                return;
            }

            // The command parameter is parsed as a byte, so it must be a whole number from 0 to
            // 255.
            var pvbytVal = byte.Parse(obj.ToString());

            // A single digit picks its entry at once, whatever multi-digit number is in progress
            // and even if it is beyond Items.Count.
            if(pvbytVal < 10)
            {
                this.Result = new PaymentMenuResult { SelectedIndex = pvbytVal };
                this.Window.DialogResult = true;
            }
            else
            {
                // A value of 10 or more adds its tens digit to the number typed so far (30 adds
                // "3"), chosen once it is <= Items.Count and no further digit could still fit.
                // Digits only add up, so a number past Items.Count starts over.
                _MenuNumber += (pvbytVal / 10).ToString();

                var pvintNum = int.Parse(_MenuNumber);

                // With 12 items, 10 gives "1", and 1*10 = 10 does not exceed 12, so it waits. Then
                // 20 gives "12", and 12*10 = 120 exceeds 12, so 12 is chosen. Typing 30 after "1"
                // makes 13, which is past 12, so the number is cleared.
                if (pvintNum > Items.Count())
                {
                    _MenuNumber = null;
                }
                else if (pvintNum * 10 > Items.Count())
                {
                    this.Result = new PaymentMenuResult { SelectedIndex = byte.Parse(_MenuNumber) };
                    this.Window.DialogResult = true;
                }
            }
        }

        #endregion
    }
}
