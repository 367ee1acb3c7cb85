/*
 * Gives bindable models one setter path: a derived property passes its backing field to
 * SetProperty, which stores the value and raises PropertyChanged under the caller's property name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Galritec.Framework
{
    /// <summary>
    /// Bindable property store: SetProperty raises PropertyChanged only when the value changes.
    /// </summary>
    public class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // object.Equals copes with null on either side and uses the type's own Equals, so
            // setting null over null or an equal string returns false and raises nothing.
            if (Equals(storage, value))
            {
                return false;
            }

            // The field is written before the event so handlers that read the property see the new
            // value.
            storage = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
