/*
 * Hosts the employee picker, wiring its view model's events to the window and copying control
 * state that cannot be bound back into the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galritec.Framework.View;

namespace Galritec.Framework.Message
{
    /// <summary>
    /// Employee picker window (view model in WindowRequestEmployee.xaml.cs). The view model's close
    /// event is passed on as CloseSelectEmployee; Esc closes with DialogResult false.
    /// </summary>
    public partial class WindowRequestEmployee : Window
    {
        public event EventHandler<SelectEmployeeEventArgs> CloseSelectEmployee;

        public WindowRequestEmployee()
        {
            InitializeComponent();

            var viewModel = new WindowRequestEmployeeViewModel();
            viewModel.CloseSelectEmployee += ViewModel_CloseSelectEmployee;
            viewModel.FocusMover += ViewModel_FocusMover;
            this.DataContext = viewModel;
        }

        private void ViewModel_CloseSelectEmployee(object sender, SelectEmployeeEventArgs e)
        {
            // Sets DialogResult only when nothing set it before, so a result already given is
            // kept; on a window opened with ShowDialog, setting it closes the window.
            if (this.DialogResult == null)
                this.DialogResult = false;

            // Listeners receive this window as sender and the view model's arguments unchanged.
            this.CloseSelectEmployee?.Invoke(this, e);
        }

        /// <summary>
        /// Focuses the element named after the view model's property (e.g. "PassWord").
        /// </summary>
        private void ViewModel_FocusMover(object sender, MoveFocusEventArgs e)
        {
            (this.FindName(e.FocusedProperty) as UIElement)?.Focus();
        }

        private void Employee_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = (WindowRequestEmployeeViewModel)this.DataContext;
            // Shows the name placeholder only while no employee is selected.
            viewModel.NameWaterMark = ((ComboBox)sender).SelectedItem == null ? Visibility.Visible : Visibility.Collapsed;
        }

        private void PassWord_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = (WindowRequestEmployeeViewModel)this.DataContext;
            // PasswordBox.Password cannot be bound, so the text is copied to the view model on
            // each change.
            viewModel.PassWord = this.PassWord.Password;
            // The placeholder shows only while the password is empty.
            viewModel.PasswordWaterMark = viewModel.PassWord.Length == 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
