// Stand-in for System.Data.OracleClient (which needs Oracle's native client): only the members
// the project calls, handing on to PostgreSQL + orafce through Npgsql.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OracleClient
{
    /// <summary>
    /// OracleConnection converts its connection string only when Open is called, and every command,
    /// transaction and parameter then works through that one Npgsql connection, which throws until
    /// it is opened. Unlike the real provider, which binds parameters by their OracleType, this
    /// stub stores the OracleType, Size and DbType given to a parameter but never reads them, and
    /// Texto sends every value as untyped text.
    /// </summary>
    public enum OracleType { Char, DateTime, Double, Int32, Number, NVarChar, VarChar, RowId }

    /// <summary>
    /// One Npgsql connection, opened from an Oracle style connection string
    /// (Data Source=host:port/database;User Id=u;Password=p).
    /// </summary>
    public sealed class OracleConnection : DbConnection
    {
        private NpgsqlConnection conexao;

        public OracleConnection() { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }
        public override string ConnectionString { get; set; }
        public override string Database => conexao?.Database;
        public override string DataSource => conexao?.DataSource;
        public override string ServerVersion => conexao?.ServerVersion;
        public override ConnectionState State => conexao == null ? ConnectionState.Closed : conexao.State;
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        public override void Open()
        {
            if (conexao == null)
                conexao = new NpgsqlConnection(ParaNpgsql(ConnectionString));
            conexao.Open();
        }

        public override void Close()
        {
            conexao?.Close();
        }

        public new OracleCommand CreateCommand() => new OracleCommand { Connection = this };
        public new OracleTransaction BeginTransaction() => new OracleTransaction(this, Conexao.BeginTransaction());
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction();
        protected override DbCommand CreateDbCommand() => CreateCommand();

        internal NpgsqlConnection Conexao
        {
            get
            {
                if (conexao == null)
                    throw new InvalidOperationException("A conexão não está aberta.");
                return conexao;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && conexao != null)
                conexao.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Data Source is split as host[:port][/database], so "db1:5432/erp" gives Host db1, Port
        /// 5432 and Database erp. The real client reads it as a TNS alias or as host:port/service
        /// name. A port that is not a number throws FormatException here.
        /// </summary>
        private static string ParaNpgsql(string connectionString)
        {
            var origem = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var destino = new NpgsqlConnectionStringBuilder();
            object valor;

            string fonte = origem.TryGetValue("Data Source", out valor) ? Convert.ToString(valor) : "";
            int barra = fonte.IndexOf('/');
            if (barra >= 0)
            {
                destino.Database = fonte.Substring(barra + 1);
                fonte = fonte.Substring(0, barra);
            }

            int porta = fonte.IndexOf(':');
            if (porta >= 0)
            {
                destino.Port = int.Parse(fonte.Substring(porta + 1), CultureInfo.InvariantCulture);
                fonte = fonte.Substring(0, porta);
            }

            destino.Host = fonte;
            if (origem.TryGetValue("User Id", out valor))
                destino.Username = Convert.ToString(valor);
            if (origem.TryGetValue("Password", out valor))
                destino.Password = Convert.ToString(valor);
            return destino.ConnectionString;
        }
    }

    /// <summary>
    /// Dispose is not overridden, so disposing an uncommitted transaction neither rolls it back nor
    /// ends the Npgsql transaction, whereas the real OracleTransaction rolls back when disposed.
    /// </summary>
    public sealed class OracleTransaction : DbTransaction
    {
        private readonly OracleConnection conexao;
        private readonly NpgsqlTransaction transacao;

        internal OracleTransaction(OracleConnection conexao, NpgsqlTransaction transacao)
        {
            this.conexao = conexao;
            this.transacao = transacao;
        }

        protected override DbConnection DbConnection => conexao;
        public override IsolationLevel IsolationLevel => transacao.IsolationLevel;
        public override void Commit() => transacao.Commit();
        public override void Rollback() => transacao.Rollback();
    }

    /// <summary>
    /// Runs Oracle SQL (turned into its PostgreSQL form by OracleSql) or, with
    /// CommandType.StoredProcedure, a CALL of the named procedure with named arguments. Values go
    /// to the server as untyped text, so PostgreSQL converts them to the column or parameter type
    /// as Oracle would; an empty string goes as NULL. Output parameters are filled from the row of
    /// RETURNING .. INTO or of the CALL.
    /// </summary>
    public sealed class OracleCommand : DbCommand
    {
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OracleConnection Connection { get; set; }
        public new OracleTransaction Transaction { get; set; }
        public new OracleParameterCollection Parameters { get; } = new OracleParameterCollection();
        protected override DbConnection DbConnection { get => Connection; set => Connection = (OracleConnection)value; }
        protected override DbParameterCollection DbParameterCollection => Parameters;
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (OracleTransaction)value; }
        /// <summary>
        /// Cancel does nothing here, while the real OracleCommand tries to stop the command running
        /// on its connection.
        /// </summary>
        public override void Cancel() { }

        public override int ExecuteNonQuery()
        {
            List<OracleParameter> saidas;
            using (NpgsqlCommand comando = Preparar(out saidas))
            {
                if (saidas.Count == 0)
                    return comando.ExecuteNonQuery();

                using (NpgsqlDataReader leitor = comando.ExecuteReader())
                {
                    LerSaidas(leitor, saidas);
                    leitor.Close();
                    return leitor.RecordsAffected;
                }
            }
        }

        public override object ExecuteScalar()
        {
            List<OracleParameter> saidas;
            using (NpgsqlCommand comando = Preparar(out saidas))
            using (NpgsqlDataReader leitor = comando.ExecuteReader())
            {
                return leitor.Read() ? OracleDataReader.Valor(leitor, 0) : null;
            }
        }

        public new OracleDataReader ExecuteReader()
        {
            List<OracleParameter> saidas;
            return new OracleDataReader(Preparar(out saidas).ExecuteReader());
        }

        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new OracleParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader();

        private NpgsqlCommand Preparar(out List<OracleParameter> saidas)
        {
            string sql;
            if (CommandType == CommandType.StoredProcedure)
            {
                saidas = Parameters.Cast<OracleParameter>().Where(p => p.Direction != ParameterDirection.Input).ToList();
                sql = string.Format("CALL {0}({1})", CommandText, string.Join(", ", Parameters.Cast<OracleParameter>().Select(p =>
                    Nome(p) + " => " + (p.Direction == ParameterDirection.Output ? "NULL" : "@" + Nome(p)))));
            }
            else
            {
                List<string> destinos;
                sql = OracleSql.Traduzir(CommandText, out destinos);
                saidas = destinos.Select(d => Parameters[d]).ToList();
            }

            var comando = new NpgsqlCommand(sql, Connection.Conexao) { AllResultTypesAreUnknown = true };
            foreach (OracleParameter parametro in Parameters)
            {
                if (parametro.Direction != ParameterDirection.Output && !saidas.Contains(parametro))
                    comando.Parameters.Add(new NpgsqlParameter(Nome(parametro), NpgsqlDbType.Unknown) { Value = Texto(parametro.Value) });
            }

            return comando;
        }

        /// <summary>
        /// A procedure's outputs are the CALL's columns of the same name; RETURNING .. INTO
        /// fills its parameters in order.
        /// </summary>
        private void LerSaidas(NpgsqlDataReader leitor, List<OracleParameter> saidas)
        {
            bool linha = leitor.Read();
            for (int i = 0; i < saidas.Count; i++)
            {
                int coluna = i;
                if (CommandType == CommandType.StoredProcedure)
                {
                    coluna = -1;
                    for (int c = 0; linha && c < leitor.FieldCount; c++)
                    {
                        if (string.Equals(leitor.GetName(c), Nome(saidas[i]), StringComparison.OrdinalIgnoreCase))
                            coluna = c;
                    }
                }

                saidas[i].Value = linha && coluna >= 0 && coluna < leitor.FieldCount ? OracleDataReader.Valor(leitor, coluna) : DBNull.Value;
            }
        }

        private static string Nome(OracleParameter parametro)
        {
            return parametro.ParameterName.TrimStart(':');
        }

        private static object Texto(object valor)
        {
            if (valor == null || valor is DBNull)
                return DBNull.Value;

            string texto = valor is DateTime
                ? ((DateTime)valor).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture)
                : Convert.ToString(valor, CultureInfo.InvariantCulture);
            return texto.Length == 0 ? (object)DBNull.Value : texto;
        }
    }

    public sealed class OracleParameter : DbParameter
    {
        public OracleParameter() { }
        public OracleParameter(string name, object value) { ParameterName = name; Value = value; }
        public OracleParameter(string name, OracleType type, int size) { ParameterName = name; OracleType = type; Size = size; }
        public OracleType OracleType { get; set; }
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    /// <summary>
    /// Parameters by name; a name is found with or without its leading ':' and in any case.
    /// </summary>
    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> itens = new List<OracleParameter>();

        public OracleParameter Add(string name, OracleType type) => Add(new OracleParameter(name, type, 0));
        public OracleParameter Add(string name, OracleType type, int size) => Add(new OracleParameter(name, type, size));
        public OracleParameter AddWithValue(string name, object value) => Add(new OracleParameter(name, value));

        public OracleParameter Add(OracleParameter parameter)
        {
            itens.Add(parameter);
            return parameter;
        }

        public new OracleParameter this[string name]
        {
            get
            {
                int indice = IndexOf(name);
                if (indice < 0)
                    throw new IndexOutOfRangeException("Parâmetro não encontrado: " + name);
                return itens[indice];
            }
            set => SetParameter(name, value);
        }

        public override int Count => itens.Count;
        public override object SyncRoot => this;
        public override int Add(object value) { itens.Add((OracleParameter)value); return itens.Count - 1; }
        public override void AddRange(Array values) { foreach (object value in values) Add(value); }
        public override void Clear() => itens.Clear();
        public override bool Contains(object value) => itens.Contains(value as OracleParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((System.Collections.ICollection)itens).CopyTo(array, index);
        public override System.Collections.IEnumerator GetEnumerator() => itens.GetEnumerator();
        public override int IndexOf(object value) => itens.IndexOf(value as OracleParameter);
        public override int IndexOf(string parameterName) =>
            itens.FindIndex(p => string.Equals(p.ParameterName.TrimStart(':'), parameterName.TrimStart(':'), StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => itens.Insert(index, (OracleParameter)value);
        public override void Remove(object value) => itens.Remove(value as OracleParameter);
        public override void RemoveAt(int index) => itens.RemoveAt(index);
        public override void RemoveAt(string parameterName) => itens.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => itens[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        protected override void SetParameter(int index, DbParameter value) => itens[index] = (OracleParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => itens[IndexOf(parameterName)] = (OracleParameter)value;
    }
}
