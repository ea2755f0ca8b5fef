using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Integradora.BancoDados
{
    /// <summary>
    /// Reads and writes the ERP database. Rows map to the properties whose XmlElement ElementName
    /// is the column name or alias; columns with no such property are ignored and NULL leaves the
    /// property at its default. Lists are never null; database errors are thrown.
    /// </summary>
    public class Persistencia
    {
        private static readonly ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>> ColunasPorTipo =
            new ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>>();

        private readonly string stringConexao;

        public Persistencia(string stringConexao)
        {
            this.stringConexao = stringConexao;
        }

        /// <summary>
        /// The rows of T's table that match the where text, which is appended last and as it is
        /// (it may carry ROWNUM and ORDER BY).
        /// </summary>
        public List<T> Listar<T>(string where) where T : OracleTable, new()
        {
            string tabela = new T().GetTableName();
            return Consultar<T>(string.Format("SELECT {0}.ROWID OID, {0}.* FROM {0} WHERE {1}", tabela, Condicao(where)));
        }

        /// <summary>
        /// The rows of the select, with the where text appended after its own WHERE.
        /// </summary>
        public List<T> Listar<T>(string select, string where) where T : OracleSelect, new()
        {
            return Consultar<T>(select + " AND " + Condicao(where));
        }

        /// <summary>
        /// As Listar; a count above zero keeps only that page of the rows (pages counted from 1).
        /// </summary>
        public List<T> ListarPaginacao<T>(string select, string where, int pagina, int quantidade) where T : OracleSelect, new()
        {
            List<T> lista = Listar<T>(select, where);
            return quantidade > 0 ? lista.Skip(Math.Max(pagina - 1, 0) * quantidade).Take(quantidade).ToList() : lista;
        }

        /// <summary>
        /// Whether a row of T's table matches the where text. Queries have no table of their own.
        /// </summary>
        public bool Existe<T>(string where) where T : OracleObjeto, new()
        {
            OracleTable tabela = new T() as OracleTable;
            if (tabela == null)
                throw new NotSupportedException("Existe precisa de uma tabela: " + typeof(T).Name);

            string sql = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", tabela.GetTableName(), Condicao(where));
            return Convert.ToDecimal(Escalar(stringConexao, sql)) > 0;
        }

        public bool Excluir(OracleTable objeto)
        {
            return objeto.Excluir();
        }

        public int Executar(string sql)
        {
            using (OracleConnection conexao = Abrir(stringConexao))
            using (OracleCommand comando = conexao.CreateCommand())
            {
                comando.CommandText = sql;
                return comando.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the stored procedure; names and values are separated by ';' and paired by position,
        /// and empty text means no parameters.
        /// </summary>
        public void ExecutarProcedure(string procedure, string parametros, string valores)
        {
            using (OracleConnection conexao = Abrir(stringConexao))
            using (OracleCommand comando = conexao.CreateCommand())
            {
                comando.CommandType = CommandType.StoredProcedure;
                comando.CommandText = procedure;
                if (!string.IsNullOrEmpty(parametros))
                {
                    string[] nomes = parametros.Split(';');
                    string[] dados = valores.Split(';');
                    for (int i = 0; i < nomes.Length; i++)
                        comando.Parameters.AddWithValue(nomes[i], dados[i]);
                }

                comando.ExecuteNonQuery();
            }
        }

        internal static OracleConnection Abrir(string stringConexao)
        {
            var conexao = new OracleConnection(stringConexao);
            conexao.Open();
            return conexao;
        }

        internal static object Escalar(string stringConexao, string sql)
        {
            using (OracleConnection conexao = Abrir(stringConexao))
            using (OracleCommand comando = conexao.CreateCommand())
            {
                comando.CommandText = sql;
                return comando.ExecuteScalar();
            }
        }

        /// <summary>
        /// The mapped properties of the type by upper-case column name (ElementName, trimmed).
        /// </summary>
        internal static Dictionary<string, PropertyInfo> Colunas(Type tipo)
        {
            return ColunasPorTipo.GetOrAdd(tipo, t =>
            {
                var colunas = new Dictionary<string, PropertyInfo>();
                foreach (PropertyInfo propriedade in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    XmlElementAttribute elemento = (XmlElementAttribute)Attribute.GetCustomAttribute(propriedade, typeof(XmlElementAttribute));
                    if (elemento != null && propriedade.CanWrite && !colunas.ContainsKey(NomeColuna(propriedade)))
                        colunas.Add(NomeColuna(propriedade), propriedade);
                }

                return colunas;
            });
        }

        internal static string NomeColuna(PropertyInfo propriedade)
        {
            XmlElementAttribute elemento = (XmlElementAttribute)Attribute.GetCustomAttribute(propriedade, typeof(XmlElementAttribute));
            return elemento.ElementName.Trim().ToUpperInvariant();
        }

        private static string Condicao(string where)
        {
            return string.IsNullOrWhiteSpace(where) ? "1=1" : where;
        }

        private List<T> Consultar<T>(string sql) where T : new()
        {
            var lista = new List<T>();
            Dictionary<string, PropertyInfo> colunas = Colunas(typeof(T));
            using (OracleConnection conexao = Abrir(stringConexao))
            using (OracleCommand comando = conexao.CreateCommand())
            {
                comando.CommandText = sql;
                using (OracleDataReader leitor = comando.ExecuteReader())
                {
                    var lidas = new HashSet<string>();
                    var campos = new PropertyInfo[leitor.FieldCount];
                    for (int i = 0; i < leitor.FieldCount; i++)
                    {
                        string nome = leitor.GetName(i).Trim().ToUpperInvariant();
                        PropertyInfo propriedade;
                        if (lidas.Add(nome) && colunas.TryGetValue(nome, out propriedade))
                            campos[i] = propriedade;
                        else if (nome == "OID" && typeof(OracleTable).IsAssignableFrom(typeof(T)))
                            campos[i] = typeof(OracleTable).GetProperty("OID");
                    }

                    while (leitor.Read())
                    {
                        T item = new T();
                        for (int i = 0; i < campos.Length; i++)
                        {
                            if (campos[i] != null && !leitor.IsDBNull(i))
                                campos[i].SetValue(item, Converter(leitor.GetValue(i), campos[i].PropertyType));
                        }

                        lista.Add(item);
                    }
                }
            }

            return lista;
        }

        private static object Converter(object valor, Type tipo)
        {
            Type destino = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (destino == typeof(string))
                return Convert.ToString(valor, CultureInfo.InvariantCulture);

            return Convert.ChangeType(valor, destino, CultureInfo.InvariantCulture);
        }
    }
}
