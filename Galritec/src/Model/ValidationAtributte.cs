/*
 * Custom attribute carrying three validation settings: whether a null value is allowed, a message
 * string and a length. With no AttributeUsage declared it takes the default usage: any target, one
 * use per member, inherited. Its setters assign fields directly, with no SetProperty step.
 */
using System;

namespace Galritec.Model
{
    public class ValidationAtributte : Attribute
    {
        private bool _Nullable;
        public bool Nullable
        {
            get { return _Nullable; }
            set { _Nullable = value; }
        }

        private string _MessagesValidation;
        public string MessagesValidation
        {
            get { return _MessagesValidation; }
            set { _MessagesValidation = value; }
        }

        private int _Length;
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        /// <summary>
        /// length is optional and defaults to 0 when left out; as attribute arguments, all three
        /// values must be compile-time constants.
        /// </summary>
        public ValidationAtributte(bool nullable, string messageValidation, int length = 0)
        {
            this.Nullable = nullable;
            this.MessagesValidation = messageValidation;
            this.Length = length;
        }
    }
}
