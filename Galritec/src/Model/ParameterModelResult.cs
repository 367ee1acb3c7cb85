/*
 * Parameter definition with a name, a description, a default value and a current value. Both
 * values are kept as strings next to a ValueDataType byte and a Nullable flag, and every setter
 * goes through the inherited SetProperty.
 */
using System;

namespace Galritec.Model
{
    public class ParameterModelResult : GalritecApiResult
    {
        int _Id;
        string _Name;
        string _Description;
        string _DefaultValue;
        string _Value;
        /// <summary>
        /// ValueDataType is a raw byte, so any code from 0 to 255 is accepted without a check.
        /// </summary>
        byte _ValueDataType;
        bool _Nullable;


        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value); }
        }

        /// <summary>
        /// DefaultValue and Value are separate fields, so reading Value does not fall back to
        /// DefaultValue when Value is null.
        /// </summary>
        public string DefaultValue
        {
            get { return _DefaultValue; }
            set { SetProperty(ref _DefaultValue, value); }
        }

        public string Value
        {
            get { return _Value; }
            set { SetProperty(ref _Value, value); }
        }

        public byte ValueDataType
        {
            get { return _ValueDataType; }
            set { SetProperty(ref _ValueDataType, value); }
        }

        public bool Nullable
        {
            get { return _Nullable; }
            set { SetProperty(ref _Nullable, value); }
        }

    }
}
