/*
 * Checks two text helpers. FormatoGalvovio strips accents and upper-cases, OnlyNumbers keeps
 * digits only, and both return an empty string for null.
 */
using Integradora.Biblioteca.Tools;
using Xunit;

namespace Integradora.Tests
{
    public class BibliotecaTests
    {
        [Fact]
        public void FormatoGalvovioTiraAcentosEPoeEmMaiusculas()
        {
            Assert.Equal("SAO JOAO DA CONCEICAO", Formats.FormatoGalvovio("São João da Conceição"));
            Assert.Equal("", Formats.FormatoGalvovio(null));
        }

        [Fact]
        public void OnlyNumbersDeixaSoOsDigitos()
        {
            Assert.Equal("12345678000190", Numbers.OnlyNumbers("12.345.678/0001-90"));
            Assert.Equal("", Numbers.OnlyNumbers(null));
        }
    }
}
