using System;
using System.Configuration;
using System.Globalization;

namespace Integradora.Biblioteca.Dictionaries
{
    /// <summary>
    /// Program-wide settings, one appSettings key of the running program's config per method.
    /// Per-branch values come from the database into Configurador instead.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Timeout of the store's SOAP calls, in milliseconds.
        /// </summary>
        public static int TempoEspera()
        {
            return Convert.ToInt32(Ler("TempoEspera"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// How many queue rows one run of the sending service takes.
        /// </summary>
        public static int QuantidadeRegistroEnviar()
        {
            return Convert.ToInt32(Ler("QuantidadeRegistroEnviar"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "S" takes the branch from the Basic-auth user name; any other value uses the first branch.
        /// </summary>
        public static string UsaAutenticacao()
        {
            return Ler("UsaAutenticacao");
        }

        /// <summary>
        /// "S" overwrites address and phones of a customer that already exists in the ERP.
        /// </summary>
        public static bool AtualizarCadastroCliente()
        {
            return Ler("AtualizarCadastroCliente") == "S";
        }

        public static decimal CodigoRCA()
        {
            return Convert.ToDecimal(Ler("CodigoRCA"), CultureInfo.InvariantCulture);
        }

        public static decimal CodigoIntegradoraQuareTra()
        {
            return Convert.ToDecimal(Ler("CodigoIntegradoraQuareTra"), CultureInfo.InvariantCulture);
        }

        public static decimal CodigoIntegradoraQuareTraDistribuicao()
        {
            return Convert.ToDecimal(Ler("CodigoIntegradoraQuareTraDistribuicao"), CultureInfo.InvariantCulture);
        }

        private static string Ler(string chave)
        {
            return ConfigurationManager.AppSettings[chave];
        }
    }
}
