using System;
using System.ComponentModel;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Integradora.BancoDados
{
    /// <summary>
    /// Base of the ERP table classes: each property with an XmlElement is a column of the table
    /// named by GetTableName, and OID holds the row's ROWID. Every write commits on its own.
    /// </summary>
    public abstract class OracleTable : OracleObjeto
    {
        /// <summary>
        /// Receives messages raised by the row.
        /// </summary>
        [XmlIgnore]
        public Action<string> _Notificar;

        [XmlIgnore]
        public string OID { get; set; }

        /// <summary>
        /// The name of the XmlType on the class.
        /// </summary>
        public virtual string GetTableName()
        {
            XmlTypeAttribute tipo = (XmlTypeAttribute)Attribute.GetCustomAttribute(GetType(), typeof(XmlTypeAttribute));
            return tipo != null ? tipo.TypeName : GetType().Name.ToUpperInvariant();
        }

        /// <summary>
        /// Inserts the row when OID is empty, and then sets OID to the new ROWID; otherwise updates
        /// the row with that ROWID. True when one row was written.
        /// </summary>
        public bool Gravar()
        {
            PropertyInfo[] colunas = Persistencia.Colunas(GetType()).Values.ToArray();
            using (OracleConnection conexao = Persistencia.Abrir(GetStringConnection()))
            using (OracleCommand comando = conexao.CreateCommand())
            {
                for (int i = 0; i < colunas.Length; i++)
                    comando.Parameters.AddWithValue("p" + i, colunas[i].GetValue(this) ?? DBNull.Value);

                string[] nomes = colunas.Select(Persistencia.NomeColuna).ToArray();
                OracleParameter oid = comando.Parameters.AddWithValue("oid", OID ?? (object)DBNull.Value);
                if (string.IsNullOrEmpty(OID))
                {
                    comando.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2}) RETURNING ROWID INTO :oid", GetTableName(),
                        string.Join(", ", nomes), string.Join(", ", nomes.Select((n, i) => ":p" + i)));
                    oid.Direction = ParameterDirection.Output;
                    oid.Size = 100;
                    int gravados = comando.ExecuteNonQuery();
                    OID = Convert.ToString(oid.Value);
                    return gravados == 1;
                }

                comando.CommandText = string.Format("UPDATE {0} SET {1} WHERE ROWID = :oid", GetTableName(),
                    string.Join(", ", nomes.Select((n, i) => n + " = :p" + i)));
                return comando.ExecuteNonQuery() == 1;
            }
        }

        /// <summary>
        /// Deletes the row with this OID or, when OID is empty, the rows whose key columns
        /// (DataObjectField primary key) hold this object's values. True when a row was deleted.
        /// </summary>
        public bool Excluir()
        {
            using (OracleConnection conexao = Persistencia.Abrir(GetStringConnection()))
            using (OracleCommand comando = conexao.CreateCommand())
            {
                if (!string.IsNullOrEmpty(OID))
                {
                    comando.CommandText = string.Format("DELETE FROM {0} WHERE ROWID = :oid", GetTableName());
                    comando.Parameters.AddWithValue("oid", OID);
                }
                else
                {
                    var condicoes = new System.Collections.Generic.List<string>();
                    foreach (PropertyInfo coluna in Persistencia.Colunas(GetType()).Values)
                    {
                        DataObjectFieldAttribute campo = (DataObjectFieldAttribute)Attribute.GetCustomAttribute(coluna, typeof(DataObjectFieldAttribute));
                        if (campo == null || !campo.PrimaryKey)
                            continue;

                        object valor = coluna.GetValue(this);
                        if (valor == null)
                        {
                            condicoes.Add(Persistencia.NomeColuna(coluna) + " IS NULL");
                            continue;
                        }

                        condicoes.Add(Persistencia.NomeColuna(coluna) + " = :k" + condicoes.Count);
                        comando.Parameters.AddWithValue("k" + (condicoes.Count - 1), valor);
                    }

                    comando.CommandText = string.Format("DELETE FROM {0} WHERE {1}", GetTableName(), string.Join(" AND ", condicoes));
                }

                return comando.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// The database server's date and time.
        /// </summary>
        public DateTime DataHoraServidor()
        {
            return Convert.ToDateTime(Persistencia.Escalar(GetStringConnection(), "SELECT SYSDATE FROM DUAL"));
        }

        /// <summary>
        /// The next value of the sequence.
        /// </summary>
        public decimal Proximo(string sequencia)
        {
            return Convert.ToDecimal(Persistencia.Escalar(GetStringConnection(), "SELECT " + sequencia + ".NEXTVAL FROM DUAL"));
        }

        /// <summary>
        /// The number held in the counter column of the table, which is advanced by one.
        /// </summary>
        public decimal Proximo(string tabela, string coluna)
        {
            using (OracleConnection conexao = Persistencia.Abrir(GetStringConnection()))
            using (OracleCommand comando = conexao.CreateCommand())
            {
                comando.CommandText = string.Format("UPDATE {0} SET {1} = NVL({1}, 0) + 1 RETURNING {1} INTO :valor", tabela, coluna);
                OracleParameter valor = comando.Parameters.AddWithValue("valor", DBNull.Value);
                valor.Direction = ParameterDirection.Output;
                comando.ExecuteNonQuery();
                return Convert.ToDecimal(valor.Value) - 1;
            }
        }
    }
}
