/*
 * Static entry points for the module's modal dialogs: message boxes, the status message, a generic
 * value request, payment data and menu requests, and employee selection. Most dialog methods
 * follow the same order: create the window, give it the passed owner or else the main window, take
 * its view model from DataContext, clear the status message, fill the view model (calling
 * Initialize where there is one), block on ShowDialog, and return what the view model holds.
 * Exceptions in that sequence are swallowed, except in RequestEmployee, which reports them and
 * returns null. The sale overloads map a SaleTypeEnum to fixed texts kept as static fields at the
 * end.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Galritec.Cloud.Model;
using Galritec.Model;

namespace Galritec.Framework.Message
{
    public static class GalritecMessage
    {
        /// <summary>
        /// Holds the last owner passed to ShowMessage or StatusMessage, null included; the dialogs
        /// are owned through the owner argument, not through this field.
        /// </summary>
        private static Window _Owner;
        public static Window Owner
        {
            get
            {
                return _Owner;
            }
            set
            {
                _Owner = value;
            }
        }

        /// <summary>
        /// Maps each of the four sale types to its dialog title, e.g. PreVenda gives "Pré-venda".
        /// The checks are separate ifs, so any other enum value falls through and returns the empty
        /// string.
        /// </summary>
        public static string GetSaleTypeMessageDescription(SaleTypeEnum pSaleTypeEnum)
        {
            var Title = string.Empty;

            if (pSaleTypeEnum == SaleTypeEnum.Venda)
            {
                Title = "Atendimento";
            }

            if (pSaleTypeEnum == SaleTypeEnum.PreVenda)
            {
                Title = "Pré-venda";
            }

            if (pSaleTypeEnum == SaleTypeEnum.Troca)
            {
                Title = "Troca";
            }

            if (pSaleTypeEnum == SaleTypeEnum.Devolucao)
            {
                Title = "Devolucao";
            }

            return Title;
        }

        #region GalritecMessageBox

        /// <summary>
        /// Shortest form: empty title, no icon, OK only, and a null owner, so the dialog falls back
        /// to the main window.
        /// </summary>
        public static MessageBoxResult ShowMessage(string message)
        {
            return ShowMessage(message, string.Empty, MessageBoxImage.None, MessageBoxButton.OK, null);
        }

        /// <summary>
        /// The title comes from GetSaleTypeMessageDescription for the sale type; the message is
        /// shown as given, with no explicit owner.
        /// </summary>
        public static MessageBoxResult ShowMessage(string message, MessageBoxImage image = MessageBoxImage.None, MessageBoxButton button = MessageBoxButton.OK, SaleTypeEnum pSaleTypeEnum = SaleTypeEnum.Venda, SaleStateEnum pSaleStateEnum = SaleStateEnum.Finalizado)
        {
            return ShowMessage(message, GetSaleTypeMessageDescription(pSaleTypeEnum), image, button, null);
        }

        /// <summary>
        /// Picks the fixed "finished" text for the sale type; for any state other than Finalizado the
        /// message stays empty and an empty box is shown.
        /// </summary>
        public static MessageBoxResult ShowMessage(MessageBoxImage image = MessageBoxImage.None, MessageBoxButton button = MessageBoxButton.OK, SaleTypeEnum pSaleTypeEnum = SaleTypeEnum.Venda, SaleStateEnum pSaleStateEnum = SaleStateEnum.Finalizado)
        {
            string title = GetSaleTypeMessageDescription(pSaleTypeEnum);
            string msg = string.Empty;

            // The four conditions exclude one another because the sale type holds only one value;
            // e.g. Troca with Finalizado yields the Troca text under the title "Troca".
            if (pSaleTypeEnum == SaleTypeEnum.Venda && pSaleStateEnum == SaleStateEnum.Finalizado)
            {
                msg = SaleMessageDefaultFinishVenda;
            }

            if (pSaleTypeEnum == SaleTypeEnum.PreVenda && pSaleStateEnum == SaleStateEnum.Finalizado)
            {
                msg = SaleMessageDefaultFinishPreVenda;
            }

            if (pSaleTypeEnum == SaleTypeEnum.Troca && pSaleStateEnum == SaleStateEnum.Finalizado)
            {
                msg = SaleMessageDefaultFinishTroca;
            }

            if (pSaleTypeEnum == SaleTypeEnum.Devolucao && pSaleStateEnum == SaleStateEnum.Finalizado)
            {
                msg = SaleMessageDefaultFinishDevolucao;
            }

            // A string as the second argument selects the overload that shows the dialog; the
            // owner defaults to null.
            return ShowMessage(msg, title, image, button);
        }

        /// <summary>
        /// Builds the same titles as GetSaleTypeMessageDescription inline; window becomes the
        /// dialog's owner.
        /// </summary>
        public static MessageBoxResult ShowMessage(string message, MessageBoxImage image = MessageBoxImage.None, MessageBoxButton button = MessageBoxButton.OK, SaleTypeEnum pSaleTypeEnum = SaleTypeEnum.Venda, Window window = null)
        {
            string title = string.Empty;

            if (pSaleTypeEnum == SaleTypeEnum.Venda)
            {
                title = "Atendimento";
            }

            if (pSaleTypeEnum == SaleTypeEnum.PreVenda)
            {
                title = "Pré-venda";
            }

            if (pSaleTypeEnum == SaleTypeEnum.Troca)
            {
                title = "Troca";
            }

            if (pSaleTypeEnum == SaleTypeEnum.Devolucao)
            {
                title = "Devolucao";
            }

            return ShowMessage(message, title, image, button, window);
        }

        public static MessageBoxResult ShowMessage(string message, string title = "", MessageBoxImage image = MessageBoxImage.None, MessageBoxButton button = MessageBoxButton.OK, Window owner = null)
        {
            // Stored before the window exists, so Owner reflects this call even if showing the
            // dialog later fails.
            _Owner = owner;

            var window = new WindowMessage();
            // Without an owner the main window owns the dialog (none when this new window has
            // itself become the main window, being the application's first).
            window.Owner = owner ?? (!window.Equals(System.Windows.Application.Current.MainWindow) ? System.Windows.Application.Current.MainWindow : null);
            // The try block below swallows any failure while filling or showing the dialog, and
            // the caller still gets viewModel.Return, whatever the view model held at that point.
            var viewModel = window.DataContext as WindowMessageViewModel;

            try
            {
                // Calls StatusMessage with empty text and no owner before the dialog opens, as
                // every dialog method here does.
                GalritecMessage.StatusMessage();
                viewModel.Message = message;
                viewModel.Title = title;
                viewModel.BoxImage = image;
                viewModel.BoxButton = button;
                // ShowDialog blocks until the window closes, so Return is read only after the user
                // answers.
                window.ShowDialog();
            }
            catch { }

            return viewModel.Return;
        }

        #endregion

        #region StatusMessage

        /// <summary>
        /// Creates StatusMessageViewModel.Default on first use and passes it the text and owner
        /// through StatusMessageViewModel.Show. The empty default text is what the dialog methods
        /// pass before they show a window. This also overwrites the Owner field, with null when no
        /// owner is given.
        /// </summary>
        public static void StatusMessage(string message = "", Window owner = null)
        {
            _Owner = owner;

            if (StatusMessageViewModel.Default == null)
                StatusMessageViewModel.Default = new StatusMessageViewModel();

            StatusMessageViewModel.Show(message, _Owner);
        }

        #endregion

        #region RequestNumericValue

        /// <summary>
        /// Shows a generic input dialog and returns its view model's Result. defaultValue seeds the
        /// text value, or the selected item when items is given. Title and messageValidation are
        /// set before Initialize, so Initialize runs with every field already in place.
        /// </summary>
        public static RequestData RequestData(string title, string messageValidation, Type valueType = null, object defaultValue = null, ObservableCollection<SelectItem> items = null, Window owner = null)
        {
            var window = new WindowRequestData();
            window.Owner = owner ?? (!window.Equals(System.Windows.Application.Current.MainWindow) ? System.Windows.Application.Current.MainWindow : null);
            var viewModel = window.DataContext as WindowRequestDataViewModel;
            try
            {
                GalritecMessage.StatusMessage();
                decimal? vldecAcceptValue = 0;
                if (defaultValue != null)
                {
                    // With items present, defaultValue must be a SelectItem; otherwise the cast
                    // throws and the dialog is never shown.
                    if (items == null)
                    {
                        // For decimal, the default is parsed from its string form into both
                        // TextValue and AcceptValue, e.g. 12.5m becomes "12.5" and then 12.5 under
                        // the current culture. Text that does not parse throws, the catch swallows
                        // it, and the dialog is not shown.
                        if (valueType != null && valueType == typeof(decimal))
                        {
                            viewModel.TextValue = decimal.Parse(defaultValue.ToString());
                            vldecAcceptValue = decimal.Parse(defaultValue.ToString());
                            viewModel.AcceptValue = vldecAcceptValue;
                        }
                        else
                        {
                            // Any other type, or no type at all, is stored as the raw object.
                            viewModel.TextValue = defaultValue;
                        }
                    }
                    else
                    {
                        viewModel.SelectedItem = (SelectItem)defaultValue;
                    }
                }

                // Items is assigned even when null, replacing whatever the view model had.
                viewModel.Items = items;
                viewModel.Title = title;
                viewModel.MessageValidation = messageValidation;
                // CenterOwner centres the dialog over the owner chosen above.
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                viewModel.Initialize();
                window.ShowDialog();
            }
            catch(Exception ex) { }

            // Result is read even when an exception skipped the dialog, so it may still hold its
            // initial value.
            return viewModel.Result;
        }

        #endregion

        #region RequestPaymentData

        /// <summary>
        /// Copies the payment field rules (type, precision, minimum and maximum length) onto the
        /// view model, runs Initialize, shows the dialog and returns its Result. Errors are
        /// swallowed as in the other dialogs.
        /// </summary>
        public static PaymentRequestDataResult RequestPaymentData(string title, String type, int? precision, int minLength, int maxLength, Window owner = null)
        {
            var window = new WindowPaymentProviderData();
            window.Owner = owner ?? (!window.Equals(System.Windows.Application.Current.MainWindow) ? System.Windows.Application.Current.MainWindow : null);

            var viewModel = window.DataContext as WindowPaymentProviderDataViewModel;

            try
            {
                GalritecMessage.StatusMessage();
                viewModel.Title = title;
                viewModel.Type = type;
                viewModel.Precision = precision;
                viewModel.MinLength = minLength;
                viewModel.MaxLength = maxLength;

                viewModel.Initialize();
                window.ShowDialog();
            }
            catch { }

            return viewModel.Result;
        }

        #endregion

        #region RequestPaymentMenu

        /// <summary>
        /// Shows the payment menu, whose Initialize preselects the first item. With null items,
        /// Initialize throws, the catch swallows it, and Result is returned without the dialog
        /// being shown.
        /// </summary>
        public static PaymentMenuResult RequestPaymentMenu(string title, ObservableCollection<PaymentMenuItem> items, Window owner = null)
        {
            var window = new WindowPaymentProviderMenu();
            window.Owner = owner ?? (!window.Equals(System.Windows.Application.Current.MainWindow) ? System.Windows.Application.Current.MainWindow : null);

            var viewModel = window.DataContext as WindowPaymentProviderMenuViewModel;

            try
            {
                GalritecMessage.StatusMessage();
                viewModel.Title = title;
                viewModel.Items = items;

                viewModel.Initialize();
                window.ShowDialog();
            }
            catch { }

            return viewModel.Result;
        }

        #endregion

        #region RequestEmployee

        /// <summary>
        /// Unlike the other dialogs, the window is created inside the try, and any exception is
        /// shown to the user as an error and turned into a null result. employeeTypeId chooses
        /// which employees are listed; employeeId, when given, preselects one of them.
        /// </summary>
        public static EmployeeResult RequestEmployee(int employeeTypeId, int? employeeId = null, Window owner = null)
        {
            WindowRequestEmployeeViewModel viewModel = null;

            try
            {
                GalritecMessage.StatusMessage();

                var window = new WindowRequestEmployee();

                window.CloseSelectEmployee += Window_CloseSelectEmployee;

                window.Owner = owner ?? (!window.Equals(System.Windows.Application.Current.MainWindow) ? System.Windows.Application.Current.MainWindow : null);

                viewModel = (WindowRequestEmployeeViewModel)window.DataContext;
                // Loads the employee list through the service before the window is shown, so the
                // dialog opens already filled.
                viewModel.GetEmployee(employeeTypeId, employeeId);

                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.ShowDialog();

                // Only a confirmed password sets DialogResult to true; any other close returns null.
                if (window.DialogResult != true)
                { 
                    return null;
                }
            }
            catch (Exception ex)
            {
                GalritecMessage.ShowMessage(ex.GetCompleteExceptionMessage(false), "Falha ao requistar colaborador", MessageBoxImage.Error, MessageBoxButton.OK);
                return null;
            }

            // Returns the EmployeeResult kept inside the selected Employee entry, which is the
            // record whose password was checked.
            return viewModel.SelectedItem.SelectedEmployee;
        }

        private static void Window_CloseSelectEmployee(object sender, SelectEmployeeEventArgs e)
        {
        }

        #endregion

        #region Mensagens de finalização.

        /// <summary>
        /// These are public static fields, not constants, so callers can replace the texts. The
        /// four Finish texts are the ones the state-based ShowMessage overload picks.
        /// </summary>
        public static string SaleMessageDefaultFinishVenda = "Este atendimento está finalizado e não pode ser alterado.";
        public static string SaleMessageDefaultFinishPreVenda = "Esta Pré-venda está finalizada e não pode ser alterado.";
        public static string SaleMessageDefaultFinishDevolucao = "Esta Devolucao está finalizada e não pode ser alterado.";
        public static string SaleMessageDefaultFinishTroca = "Esta Troca está finalizada e não pode ser alterado.";
        public static string SaleMessageDefaultFinishTrocaCliente = "Para realizar a troca é necessário informar o cliente.";

        /// <summary>
        /// These are fixed texts only; the thirty-minute figure is part of the wording, and no code
        /// in this class enforces it.
        /// </summary>
        public static string SaleMessageDefaultVendaChangedDateSuperiorDataAtual = "Atendimento realizado a mais de 30 minutos e não pode ser cancelado.";
        public static string SaleMessageDefaultPreVendaChangedDateSuperiorDataAtual = "Pré-venda realizada a mais de 30 minutos e não pode ser cancelado.";
        public static string SaleMessageDefaultDevolucaoChangedDateSuperiorDataAtual = "Devolução realizada a mais de 30 minutos e não pode ser cancelado."; 
        public static string SaleMessageDefaultTrocaChangedDateSuperiorDataAtual = "Troca realizada a mais de 30 minutos e não pode ser cancelado.";
        /// <summary>
        /// These four hold a {0} placeholder for the item, to be filled by formatting before
        /// display.
        /// </summary>
        public static string SaleMessageDefaultConfirmarCancelamentoVenda = "Deseja cancelar o item {0} da venda?";
        public static string SaleMessageDefaultConfirmarCancelamentoPreVenda = "Deseja cancelar o item {0} da pré-venda?";
        public static string SaleMessageDefaultConfirmarCancelamentoDevolucao = "Deseja cancelar o item {0} da devolução?";
        public static string SaleMessageDefaultConfirmarCancelamentoTroca = "Deseja cancelar o item {0} da troca?";
        public static string SaleMessageDefaultVendaErrorRegister = "Ocorreu um erro ao salvar o estado da venda";
        public static string SaleMessageDefaultPreVendaErrorRegister = "Ocorreu um erro ao salvar o estado da pré-venda";
        public static string SaleMessageDefaultDevolucaoErrorRegister = "Ocorreu um erro ao salvar o estado da devolucação";
        public static string SaleMessageDefaultTrocaErrorRegister = "Ocorreu um erro ao salvar o estado da troca";
        public static string SaleMessageDefaultVendaErrorRequestState = "Ocorreu um erro ao salvar o estado da venda";
        public static string SaleMessageDefaultPreVendaErrorRequestState = "Ocorreu um erro ao salvar o estado da pré-venda";
        public static string SaleMessageDefaultDevolucaoErrorRequestState = "Ocorreu um erro ao salvar o estado da devolucação";
        public static string SaleMessageDefaultTrocaErrorRequestState = "Ocorreu um erro ao salvar o estado da troca";


        #endregion
    }
}
