/*
 * Seeds and checks the database directly, bypassing the code under test. Executar sends its
 * commands in order through one Persistencia, and Valor opens a fresh connection for each query
 * and returns its ExecuteScalar result. Contar wraps Valor in a COUNT. Parallel test runs are
 * turned off for the whole assembly because every test shares this database.
 */
using System;
using Integradora.BancoDados;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Integradora.Tests
{
    /// <summary>
    /// Test data written straight into the ERP database stand-in.
    /// </summary>
    public static class Banco
    {
        public static void Executar(params string[] comandos)
        {
            var persistencia = new Persistencia(OracleObjeto.GetStringConnection());
            foreach (string comando in comandos)
                persistencia.Executar(comando);
        }

        public static object Valor(string select)
        {
            using (var conexao = new Oracle(OracleObjeto.GetStringConnection()).GetConnection())
            using (var comando = conexao.CreateCommand())
            {
                conexao.Open();
                comando.CommandText = select;
                return comando.ExecuteScalar();
            }
        }

        public static int Contar(string tabela, string where)
        {
            // The where text is appended right after WHERE, so callers must always pass a
            // condition.
            return Convert.ToInt32(Valor("SELECT COUNT(*) FROM " + tabela + " WHERE " + where));
        }
    }
}
