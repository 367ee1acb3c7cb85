/*
 * Checks and cleans Brazilian identity strings: IsValidCPF and IsValidCNPJ strip the value with
 * DigitsOnly and hand it to HasValidCheckDigits with their own length and two weight lists, and
 * CheckDigit computes one mod-11 digit from those weights.
 */
using System.Linq;
using System.Text;

namespace Galritec
{
    public static class StringExtension
    {
        public static string DigitsOnly(this string value)
        {
            // A null value stays null, which HasValidCheckDigits then treats as invalid.
            return value == null ? null : new string(value.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Eleven digits (formatting ignored), not all equal, with both check digits right.
        /// </summary>
        public static bool IsValidCPF(this string value)
        {
            return HasValidCheckDigits(value.DigitsOnly(), 11, new[] { 10, 9, 8, 7, 6, 5, 4, 3, 2 }, new[] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 });
        }

        /// <summary>
        /// Fourteen digits (formatting ignored), not all equal, with both check digits right.
        /// </summary>
        public static bool IsValidCNPJ(this string value)
        {
            return HasValidCheckDigits(value.DigitsOnly(), 14, new[] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 }, new[] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 });
        }

        /// <summary>
        /// Letters lose their accents; anything else but letters, digits and spaces is dropped.
        /// </summary>
        public static string RemoveSpecialChars(this string value)
        {
            if (value == null)
            {
                return null;
            }

            var result = new StringBuilder();

            // FormD splits an accented letter into its base letter and a combining mark; the mark
            // is neither a letter nor a digit, so "São Paulo-SP" becomes "Sao PauloSP". Tabs and
            // line breaks are dropped because only ' ' is kept.
            foreach (char c in value.Normalize(NormalizationForm.FormD))
            {
                if (char.IsLetterOrDigit(c) || c == ' ')
                {
                    result.Append(c);
                }
            }

            return result.ToString().Normalize(NormalizationForm.FormC);
        }

        private static bool HasValidCheckDigits(string digits, int length, int[] firstWeights, int[] secondWeights)
        {
            // Equal digits need this explicit check because "00000000000" passes the arithmetic:
            // its sum is 0, so both check digits come out 0.
            if (digits == null || digits.Length != length || digits.Distinct().Count() == 1)
            {
                return false;
            }

            return digits[length - 2] - '0' == CheckDigit(digits, firstWeights)
                && digits[length - 1] - '0' == CheckDigit(digits, secondWeights);
        }

        /// <summary>
        /// The weight lists are as long as the digits they cover, so the second digit's list also
        /// counts the first check digit. For 111444777, the first sum is 162 and 162 % 11 = 8,
        /// giving 3; over 1114447773, the second sum is 204 and 204 % 11 = 6, giving 5. The result
        /// is 11144477735.
        /// </summary>
        private static int CheckDigit(string digits, int[] weights)
        {
            int sum = weights.Select((weight, i) => (digits[i] - '0') * weight).Sum();
            int rest = sum % 11;

            // A remainder of 0 or 1 would give 11 or 10, which is not one digit, so those give 0.
            return rest < 2 ? 0 : 11 - rest;
        }
    }
}
