using System;

namespace Galritec.Framework.View
{
    /// <summary>
    /// A view model that asks its view to focus the element named after one of its properties.
    /// </summary>
    public interface IFocusMover
    {
        event EventHandler<MoveFocusEventArgs> FocusMover;

        void MoveFocus(string focusedProperty);
    }

    public class MoveFocusEventArgs : EventArgs
    {
        public MoveFocusEventArgs(string focusedProperty)
        {
            this.FocusedProperty = focusedProperty;
        }

        public string FocusedProperty { get; private set; }
    }
}
