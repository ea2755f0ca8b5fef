using System.Linq;

namespace Integradora.Biblioteca.Tools
{
    public static class Numbers
    {
        /// <summary>
        /// The digits 0-9 of the text; null gives an empty string.
        /// </summary>
        public static string OnlyNumbers(string texto)
        {
            return new string((texto ?? string.Empty).Where(c => c >= '0' && c <= '9').ToArray());
        }
    }
}
