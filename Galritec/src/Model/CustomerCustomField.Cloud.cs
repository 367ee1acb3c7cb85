/*
 * Validates and normalizes a custom customer field definition sent to the API, and declares the
 * matching result shape. ParseAndValidate runs the checks in a fixed order: required fields,
 * trimming, lengths, spaces, type, list value, then min/max limits. It collects messages in a
 * dictionary keyed by property name. The checks also change the request as they go: they trim
 * strings, blank ListValue and clear MinValue and MaxValue for types without limits. The object
 * read afterwards is therefore the normalized one. CustomerCustomFieldResult mirrors the fields
 * and adds ids and dates.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Galritec.Model
{

    public class CustomerCustomFieldRequest : GalritecApiResult
    {
        
        public string Field { get; set; }

        public string Product { get; set; }

        public string Label { get; set; }

        public int? Order { get; set; }

        public CustomFieldTypeValue? TypeValue { get; set; }

        public string ListValue { get; set; }

        public string MinValue { get; set; }

        public string MaxValue { get; set; }

        public bool? Required { get; set; }

        public string Pattern { get; set; }

        public string PatternValidation { get; set; }

        public bool? Inactive { get; set; }

        /// <summary>
        /// Adds the required message when the value is null, empty or only whitespace. Assigning
        /// through the indexer replaces any earlier message for the same key instead of throwing on
        /// a duplicate.
        /// </summary>
        private void ValidateRequiredField(string value, string fieldName, IDictionary<string, string> errors)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                errors[fieldName] = "O campo é obrigatório.";
            }
        }

        /// <summary>
        /// Returns an empty dictionary when the request is valid; otherwise each key is a property
        /// name holding the last message written for it. Order matters here. Required checks run
        /// before trimming, so "   " counts as missing. Trimming runs before the length and space
        /// checks, so " abc " is judged as "abc". ParseListValue runs before ParseMinMaxValue, so a
        /// List type with a list value has its limits cleared before they are checked.
        /// </summary>
        public IDictionary<string, string> ParseAndValidate()
        {
            var errors = new Dictionary<string, string>();
            this.ValidateAllRequiredFields(errors);
            this.TrimAllTexts();
            this.ValidateAllTextsLength(errors);
            this.ValidateSpaceInAllTexts(errors);
            this.ParseTypeValue(errors);
            this.ParseListValue(errors);
            this.ParseMinMaxValue(errors);

            return errors;
        }

        /// <summary>
        /// Only Field and Product are checked for inner spaces. For example, "my field" after
        /// trimming gets an error, while Label may contain spaces.
        /// </summary>
        private void ValidateSpaceInAllTexts(Dictionary<string, string> errors)
        {
            this.ValidateSpaceInText(this.Field, nameof(this.Field), errors);
            this.ValidateSpaceInText(this.Product, nameof(this.Product), errors);
        }

        /// <summary>
        /// The limits are 20 characters for Field and Product, 50 for Label, and 100 for Pattern
        /// and PatternValidation. A null value passes because value?.Length &gt; maxLength is false
        /// for null. ListValue, MinValue and MaxValue get no length check here.
        /// </summary>
        private void ValidateAllTextsLength(Dictionary<string, string> errors)
        {
            this.ValidateFieldLength(this.Field, nameof(this.Field), 20, errors);

            this.ValidateFieldLength(this.Product, nameof(this.Product), 20, errors);

            this.ValidateFieldLength(this.Label, nameof(this.Label), 50, errors);

            this.ValidateFieldLength(this.Pattern, nameof(this.Pattern), 100, errors);

            this.ValidateFieldLength(this.PatternValidation, nameof(this.PatternValidation), 100, errors);
        }

        /// <summary>
        /// The ?. operator keeps null as null. ListValue, MinValue and MaxValue are not trimmed and
        /// are left as given.
        /// </summary>
        private void TrimAllTexts()
        {
            this.Field = this.Field?.Trim();
            this.Product = this.Product?.Trim();
            this.Label = this.Label?.Trim();
            this.Pattern = this.Pattern?.Trim();
            this.PatternValidation = this.PatternValidation?.Trim();
        }

        private void ValidateAllRequiredFields(Dictionary<string, string> errors)
        {
            ValidateRequiredField(this.Field, nameof(this.Field), errors);

            ValidateRequiredField(this.Product, nameof(this.Product), errors);

            // Nullable.ToString turns a null TypeValue into an empty string, so it is reported as
            // required here. ParseTypeValue later overwrites that key with its own message.
            ValidateRequiredField(this.TypeValue.ToString(), nameof(this.TypeValue), errors);

            ValidateRequiredField(this.Label, nameof(this.Label), errors);

            // Limits are required only for Int, DateTime, Byte and Decimal. Text and List
            // definitions may leave them empty.
            if (this.TypeValue.InList(CustomFieldTypeValue.Int, CustomFieldTypeValue.DateTime, CustomFieldTypeValue.Byte, CustomFieldTypeValue.Decimal))
            {
                ValidateRequiredField(this.MinValue, nameof(this.MinValue), errors);

                ValidateRequiredField(this.MaxValue, nameof(this.MaxValue), errors);
            }
        }

        private void ValidateSpaceInText(string value, string fieldName, Dictionary<string, string> errors)
        {
            // A null value gives a null result, which the == true comparison treats as no error.
            if (value?.Contains(" ") == true)
            {
                errors[fieldName] = "Não permite conter espaço no texto";
            }
        }

        private void ParseTypeValue(Dictionary<string, string> errors)
        {
            // Catches both a missing type and a number cast to the enum that matches no declared
            // member.
            if (!this.TypeValue.HasValue || !Enum.IsDefined(typeof(CustomFieldTypeValue), this.TypeValue))
            {
                errors[nameof(this.TypeValue)] = "O valor informado é inexistente nos tipos de campos possíveis.";
            }
        }

        private void ValidateFieldLength(string value, string fieldName, int maxLength, Dictionary<string, string> errors)
        {
            // Example: with maxLength 20, a 21-character Field records "O tamanho deve ser no
            // máximo de 20 caracteres." under the key "Field".
            if (value?.Length > maxLength)
            {
                errors[fieldName] = $"O tamanho deve ser no máximo de {maxLength} caracteres.";
            }
        }

        private void ParseMinMaxValue(Dictionary<string, string> errors)
        {
            // Each limit is checked against the field type on its own. An empty result string
            // means the limit is acceptable.
            var minError = this.ValidateLimitValueByType(this.MinValue);
            if (!string.IsNullOrEmpty(minError))
            {
                errors[nameof(this.MinValue)] = minError;
            }

            var maxError = this.ValidateLimitValueByType(this.MaxValue);
            if (!string.IsNullOrEmpty(maxError))
            {
                errors[nameof(this.MaxValue)] = maxError;
            }

            // The ordering test runs only when neither limit already has an error, including
            // errors left by the required check.
            if (!errors.ContainsKey(nameof(this.MinValue)) && !errors.ContainsKey(nameof(this.MaxValue)))
            {
                int _MinValue = 0;
                int _MaxValue = 0;
                // Both limits are compared as Int32, and TryParse writes 0 when parsing fails. For
                // MinValue "5" and MaxValue "3", 5 > 3 puts the error on MinValue; "3" and "5"
                // pass.
                Int32.TryParse(this.MinValue, out _MinValue);
                Int32.TryParse(this.MaxValue, out _MaxValue);

                if (_MinValue > _MaxValue)
                {
                    errors[nameof(this.MinValue)] = "O valor deve ser menor que o MaxValue";
                }


            }


        }


        private void ParseListValue(Dictionary<string, string> errors)
        {
            // For a List type with text, the limits are cleared first. The text must then
            // deserialize as a JSON object mapping string keys to string values, and ListValue
            // keeps its original text on success.
            if (this.TypeValue == CustomFieldTypeValue.List && !string.IsNullOrWhiteSpace(this.ListValue))
            {
                this.ClearMinMaxValues();

                try
                {
                    var jsonList = JsonConvert.DeserializeObject<Dictionary<string, string>>(this.ListValue);

                }
                catch
                {
                    // Any deserialization exception is swallowed here and reported under the
                    // ListValue key.
                    errors[nameof(this.ListValue)] = "Formatação inválida. O campo deve ser informado no modelo Dicionário {'Key':'Value'}";
                }
            }
            else
            {
                // Every other case leaves ListValue as an empty string, including a List type
                // whose text is blank.
                this.ListValue = string.Empty;
            }
        }

        /// <summary>
        /// Returns an empty string when the limit is acceptable or absent. Otherwise it returns a
        /// message describing the expected range or format. For types without limits, it clears
        /// both limits as a side effect.
        /// </summary>
        private string ValidateLimitValueByType(string value)
        {
            if (String.IsNullOrEmpty(value))
                return "";

            if (this.TypeValue != null)
            {
                switch (this.TypeValue)
                {
                    case CustomFieldTypeValue.Int:
                        int _Int = 0;
                        if (!string.IsNullOrEmpty(value) && !Int32.TryParse(value, out _Int))
                            return $"O valor do campo customizado 'Int' deve ser entre {Int32.MinValue} e {Int32.MaxValue}";
                        break;
                    case CustomFieldTypeValue.Text:
                        // For Text, the limit is a size: it must parse as an int and lie between 0
                        // and 1000. "1500" gets the range message, and "abc" gets the
                        // could-not-obtain message.
                        int _Size = 0;
                        if (!string.IsNullOrEmpty(value) && !Int32.TryParse(value, out _Size))
                            return $"Não foi possível obter o tamanho do campo 'Text'. Deve ser entre 0 e 1.000";
                        else if (_Size < 0 || _Size > 1000)
                            return $"O tamanho do campo customizado 'Text' deve ser entre 0 e 1.000";
                        break;
                    case CustomFieldTypeValue.DateTime:
                        DateTime _Date = DateTime.MinValue;
                        // Slashes and dots become dashes, so forms such as yyyy/MM/dd or
                        // yyyy.MM.dd pass the exact yyyy-MM-dd parse. Only this local copy
                        // changes; the stored limit keeps its original separators.
                        value = value?.Replace('/', '-');
                        value = value?.Replace('.', '-');

                        if (!string.IsNullOrEmpty(value) && !DateTime.TryParseExact(value, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out _Date))
                            return $"A data do campo customizado está no formato inválido";
                        break;
                    case CustomFieldTypeValue.Byte:
                        byte _Byte = 0;
                        // Byte limits must fit 0 to 255, so "256" or "-1" returns the range
                        // message.
                        if (!string.IsNullOrEmpty(value) && !byte.TryParse(value, out _Byte))
                            return $"O valor do campo customizado 'Byte' deve ser entre {byte.MinValue} e {byte.MaxValue}";
                        break;
                    case CustomFieldTypeValue.Decimal:
                        decimal _Decimal = 0;
                        // decimal.TryParse here uses the current culture, unlike the DateTime
                        // case, which uses the invariant culture.
                        if (!string.IsNullOrEmpty(value) && !decimal.TryParse(value, out _Decimal))
                            return $"O valor do campo customizado 'Decimal' deve ser entre {decimal.MinValue} e {decimal.MaxValue}";
                        break;
                    default:
                        // Any other defined type, such as List, empties both limits. Because
                        // MinValue is validated first, the MaxValue check then sees an empty
                        // string and returns no error.
                        this.ClearMinMaxValues();
                        break;
                }
            }
            else
            {
                this.ClearMinMaxValues();
            }
            return "";
        }




        /// <summary>
        /// Sets both limits to empty strings rather than null, matching the initial values used by
        /// CustomerCustomFieldResult.
        /// </summary>
        private void ClearMinMaxValues()
        {
            this.MinValue = "";
            this.MaxValue = "";
        }

    }


    /// <summary>
    /// The result side of a custom field definition, which adds Id, TenantId and timestamps. Only
    /// MinValue and MaxValue start non-null.
    /// </summary>
    public class CustomerCustomFieldResult : GalritecApiResult
    {
        public CustomerCustomFieldResult()
        {
            this.MinValue = "";
            this.MaxValue = "";
        }
        #region POCO properties
        public int? Id { get; set; }

        public int? TenantId { get; set; }

        public string Field { get; set; }

        public string Product { get; set; }

        public string Label { get; set; }

        public int? Order { get; set; }

        public CustomFieldTypeValue? TypeValue { get; set; }

        public string ListValue { get; set; }

        public string MinValue { get; set; }

        public string MaxValue { get; set; }

        public bool? Required { get; set; }

        public string Pattern { get; set; }

        public string PatternValidation { get; set; }

        public bool? Inactive { get; set; }

        public DateTime? ChangedDate { get; set; }

        public DateTime? CreationDate { get; set; }

        #endregion


    }
}
