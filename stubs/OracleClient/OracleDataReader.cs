// Stand-in for System.Data.OracleClient's reader: the rows of an Npgsql reader, read as text and
// given back as Oracle's client gives them.
using System;
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Npgsql;

namespace System.Data.OracleClient
{
    /// <summary>
    /// Column names in upper case; numbers as decimal without trailing zeros (more digits than a
    /// decimal holds are rounded); dates as DateTime; NULL and empty text as DBNull.
    /// </summary>
    public sealed class OracleDataReader : DbDataReader
    {
        /// <summary>
        /// Wraps one Npgsql reader. Valor turns each column's text into a value by the type class
        /// Tipo finds, and GetFieldType reports types from that same class. The typed getters
        /// convert that value with Convert, so GetInt32 on a text column parses the text.
        /// </summary>
        private readonly NpgsqlDataReader leitor;

        internal OracleDataReader(NpgsqlDataReader leitor)
        {
            this.leitor = leitor;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => 0;
        public override int FieldCount => leitor.FieldCount;
        public override bool HasRows => leitor.HasRows;
        public override bool IsClosed => leitor.IsClosed;
        public override int RecordsAffected => leitor.RecordsAffected;
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);
        /// <summary>
        /// GetBytes and GetChars throw here, while the real OracleDataReader reads RAW, LOB and
        /// text columns with them.
        /// </summary>
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override string GetDataTypeName(int ordinal) => leitor.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override Guid GetGuid(int ordinal) => throw new NotSupportedException();
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override string GetName(int ordinal) => leitor.GetName(ordinal).ToUpperInvariant();
        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override object GetValue(int ordinal) => Valor(leitor, ordinal);
        public override bool IsDBNull(int ordinal) => GetValue(ordinal) is DBNull;
        public override bool NextResult() => leitor.NextResult();
        public override bool Read() => leitor.Read();
        public override void Close() => leitor.Close();

        public override Type GetFieldType(int ordinal)
        {
            switch (Tipo(leitor, ordinal))
            {
                case 'N': return typeof(decimal);
                case 'D': return typeof(DateTime);
                default: return typeof(string);
            }
        }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < FieldCount; i++)
            {
                if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    return i;
            }

            throw new IndexOutOfRangeException(name);
        }

        public override int GetValues(object[] values)
        {
            int quantidade = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < quantidade; i++)
                values[i] = GetValue(i);
            return quantidade;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                leitor.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The value of the column, which the command asked for as text.
        /// </summary>
        internal static object Valor(NpgsqlDataReader leitor, int ordinal)
        {
            if (leitor.IsDBNull(ordinal))
                return DBNull.Value;

            string texto = leitor.GetString(ordinal);
            switch (Tipo(leitor, ordinal))
            {
                case 'N':
                    if (texto.IndexOf('.') >= 0 && texto.IndexOfAny(new[] { 'e', 'E' }) < 0)
                        texto = texto.TrimEnd('0').TrimEnd('.');
                    return decimal.Parse(texto, NumberStyles.Float, CultureInfo.InvariantCulture);
                case 'D':
                    return DateTime.Parse(texto, CultureInfo.InvariantCulture);
                default:
                    return texto.Length == 0 ? (object)DBNull.Value : texto;
            }
        }

        /// <summary>
        /// N for the number types, D for the date and time types, T for the rest (by type OID).
        /// </summary>
        private static char Tipo(NpgsqlDataReader leitor, int ordinal)
        {
            switch (leitor.GetDataTypeOID(ordinal))
            {
                case 20: case 21: case 23: case 700: case 701: case 1700:
                    return 'N';
                case 1082: case 1114: case 1184:
                    return 'D';
                default:
                    return 'T';
            }
        }
    }
}
