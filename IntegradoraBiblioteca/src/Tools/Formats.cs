using System.Globalization;
using System.Linq;
using System.Text;

namespace Integradora.Biblioteca.Tools
{
    public static class Formats
    {
        /// <summary>
        /// Upper case without accents, as the ERP stores names ("São Paulo" gives "SAO PAULO");
        /// null gives an empty string.
        /// </summary>
        public static string FormatoGalvovio(string texto)
        {
            string decomposto = (texto ?? string.Empty).Normalize(NormalizationForm.FormD);
            string semAcento = new string(decomposto.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
            return semAcento.Normalize(NormalizationForm.FormC).ToUpperInvariant();
        }
    }
}
