/*
 * Represents one row of PCECOMMERCEFENREVANALIENAR with three key columns: a 30-character
 * auxiliary code and two NUMBER columns of length 6. As in the other table classes, Listar and
 * Existe build a Persistencia from OracleObjeto's connection string and pass on a filter written
 * by the caller, while GetTableName gives the table name to OracleTable.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

using Integradora.BancoDados;

namespace Integradora.Galvovio.Tabelas 
{
    /// <summary>
    /// Maps PCECOMMERCEFENREVANALIENAR; all three columns are flagged primary key, so the same
    /// combination of auxiliary code, supplier and product can appear only once.
    /// </summary>
    [XmlType("PCECOMMERCEFENREVANALIENAR")]
    public class PCEcommercefenrevanalienar : OracleTable
    {
        private string codauxiliar;
        /// <summary>
        /// Codfornec and Codprod are decimal, so a new instance carries 0 in both key parts, while
        /// Codauxiliar starts as null.
        /// </summary>
        private decimal codfornec;
        private decimal codprod;


        [XmlElement(ElementName = "CODAUXILIAR", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(true, false, false, 30)]
        public string Codauxiliar
        {
            get { return codauxiliar; }
            set { codauxiliar = value; }
        }

        [XmlElement(ElementName = "CODFORNEC", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(true, false, false, 6)]
        public decimal Codfornec
        {
            get { return codfornec; }
            set { codfornec = value; }
        }

        [XmlElement(ElementName = "CODPROD", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(true, false, false, 6)]
        public decimal Codprod
        {
            get { return codprod; }
            set { codprod = value; }
        }

        public PCEcommercefenrevanalienar()
        {
        }
        
        public override string GetTableName()
        {
	        return "PCECOMMERCEFENREVANALIENAR";
        }

		public static List<PCEcommercefenrevanalienar> Listar(string where)
		{
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Listar<PCEcommercefenrevanalienar>(where);
		}

        public static List<PCEcommercefenrevanalienar> Listar()
        {
            // The filter 1=1 matches every row, so this returns the full table.
            return Listar("1=1");
        }
        
        public static bool Existe(string where)
		{
            // Returns whether any row matches; the where text is passed through unchanged.
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Existe<PCEcommercefenrevanalienar>(where);
		}
    }
}
