/*
 * Checks IsValidCPF and IsValidCNPJ on formatted numbers. A correct value passes, and the same
 * value with its last digit changed fails. A number made of one repeated digit fails, and so does
 * a ten-digit CPF.
 */
using Xunit;

namespace Galritec.Tests
{
    public class StringExtensionTests
    {
        [Theory]
        [InlineData("529.982.247-25", true)]
        [InlineData("529.982.247-24", false)]
        [InlineData("111.111.111-11", false)]
        [InlineData("5299822472", false)]
        public void IsValidCPF_checks_both_digits(string cpf, bool valid)
        {
            Assert.Equal(valid, cpf.IsValidCPF());
        }

        [Theory]
        [InlineData("11.222.333/0001-81", true)]
        [InlineData("11.222.333/0001-80", false)]
        [InlineData("00.000.000/0000-00", false)]
        public void IsValidCNPJ_checks_both_digits(string cnpj, bool valid)
        {
            Assert.Equal(valid, cnpj.IsValidCNPJ());
        }
    }
}
