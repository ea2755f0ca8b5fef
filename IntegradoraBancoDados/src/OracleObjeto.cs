using System.Configuration;

namespace Integradora.BancoDados
{
    /// <summary>
    /// Common base of the ERP tables and queries.
    /// </summary>
    public abstract class OracleObjeto
    {
        /// <summary>
        /// The connection string "Galvovio" of the running program's config, read on every call.
        /// </summary>
        public static string GetStringConnection()
        {
            return ConfigurationManager.ConnectionStrings["Galvovio"].ConnectionString;
        }

        /// <summary>
        /// A separate copy of the object with the same values (a shallow copy).
        /// </summary>
        public static T Clone<T>(T objeto) where T : OracleObjeto
        {
            return (T)objeto.MemberwiseClone();
        }
    }
}
