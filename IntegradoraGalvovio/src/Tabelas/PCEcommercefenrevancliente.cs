/*
 * Represents one row of PCECOMMERCEFENREVANCLIENTE: a two-character branch, an inclusion date and
 * a customer NUMBER of length 6, all flagged as key. Static Listar and Existe pass a filter
 * written by the caller to a new Persistencia built from OracleObjeto's connection string, and
 * GetTableName names the table for OracleTable.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

using Integradora.BancoDados;

namespace Integradora.Galvovio.Tabelas 
{
    /// <summary>
    /// Maps PCECOMMERCEFENREVANCLIENTE; branch, inclusion date and customer code together form the
    /// key, so the same customer can be enrolled more than once with different dates.
    /// </summary>
    [XmlType("PCECOMMERCEFENREVANCLIENTE")]
    public class PCEcommercefenrevancliente : OracleTable
    {
        private string codfilial;
        /// <summary>
        /// Uses Nullable&lt;DateTime&gt; although the column is a key and declared not nullable, so
        /// an unset instance reads as null here.
        /// </summary>
        private System.Nullable<System.DateTime> dtinclusao;
        private decimal codcli;


        [XmlElement(ElementName = "CODFILIAL", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(true, false, false, 2)]
        public string Codfilial
        {
            get { return codfilial; }
            set { codfilial = value; }
        }

        [XmlElement(ElementName = "DTINCLUSAO", DataType = "DATE", IsNullable = false)]
        [DataObjectField(true, false, false, 7)]
        public System.Nullable<System.DateTime> Dtinclusao
        {
            get { return dtinclusao; }
            set { dtinclusao = value; }
        }

        /// <summary>
        /// Decimal key part, so an unset instance reads as 0.
        /// </summary>
        [XmlElement(ElementName = "CODCLI", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(true, false, false, 6)]
        public decimal Codcli
        {
            get { return codcli; }
            set { codcli = value; }
        }

        public PCEcommercefenrevancliente()
        {
        }
        
        public override string GetTableName()
        {
	        return "PCECOMMERCEFENREVANCLIENTE";
        }

		public static List<PCEcommercefenrevancliente> Listar(string where)
		{
            // The filter text is passed unchanged, so any literal inside it must already be quoted
            // and escaped by the caller.
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Listar<PCEcommercefenrevancliente>(where);
		}

        public static List<PCEcommercefenrevancliente> Listar()
        {
            // 1=1 holds for every row, so this lists the whole table.
            return Listar("1=1");
        }
        
        public static bool Existe(string where)
		{
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Existe<PCEcommercefenrevancliente>(where);
		}
    }
}
