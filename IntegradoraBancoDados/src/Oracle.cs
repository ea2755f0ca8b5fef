/*
 * Keeps a connection string and builds a new, unopened OracleConnection from it on each call; the
 * caller owns, opens and disposes each one.
 */
using System.Data.OracleClient;

namespace Integradora.BancoDados
{
    public class Oracle
    {
        private readonly string stringConexao;

        public Oracle(string stringConexao)
        {
            this.stringConexao = stringConexao;
        }

        /// <summary>
        /// A new connection, not yet opened.
        /// </summary>
        public OracleConnection GetConnection()
        {
            // The connection is not kept or tracked here.
            return new OracleConnection(stringConexao);
        }
    }
}
