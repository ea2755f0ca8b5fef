/*
 * Reads order-item billing rows from an Oracle database and maps each row onto the properties of
 * this class, matching the XmlElement names to the SQL column aliases. Listar picks one of two
 * SELECT texts according to the medicine flag and hands it, with the caller's filter, to
 * Persistencia built from OracleObjeto's connection string. The standard query reads the order
 * item table joined to products. The medicine query reads logged return items joined to their
 * return header and to products. Existe checks for matching rows through the same persistence
 * layer.
 */
using Integradora.BancoDados;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// The XmlType name and the per-property XmlElement names are the uppercase column aliases that
    /// both SELECT texts produce.
    /// </summary>
    [XmlType("FATURAMENTOITEM")]
    public class FaturamentoItem : OracleSelect
    {

        /// <summary>
        /// Backing fields for the properties below; the decimals start at zero until a value is
        /// assigned.
        /// </summary>
        string oid;
        string usamedicamento;
        decimal numped;
        string codmotivonaoatend;
        decimal st;
        decimal pvenda;
        string unidade;
        decimal descontobonificacao;
        decimal descontofinanceiro;
        decimal descontocomercial;
        decimal quantidade;
        decimal codprod;
        decimal codauxiliar;

        /// <summary>
        /// OID carries a ROWID. In the standard query it identifies the order item row; in the
        /// medicine query it identifies the joined return header row, so items under one header
        /// share the same OID.
        /// </summary>
        [XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        [XmlElement(ElementName = "USAMEDICAMENTO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 1)]
        public string Usamedicamento
        {
            get { return usamedicamento; }
            set { usamedicamento = value; }
        }

        [XmlElement(ElementName = "NUMPED", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Numped
        {
            get { return numped; }
            set { numped = value; }
        }

        [XmlElement(ElementName = "CODMOTIVONAOATEND", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string Codmotivonaoatend
        {
            get { return codmotivonaoatend; }
            set { codmotivonaoatend = value; }
        }

        [XmlElement(ElementName = "ST", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal St
        {
            get { return st; }
            set { st = value; }
        }

        [XmlElement(ElementName = "PVENDA", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Pvenda
        {
            get { return pvenda; }
            set { pvenda = value; }
        }

        [XmlElement(ElementName = "UNIDADE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 2)]
        public string Unidade
        {
            get { return unidade; }
            set { unidade = value; }
        }

        /// <summary>
        /// From here down, the DataObjectField and XmlElement attributes mark the columns as not
        /// nullable, unlike the properties above.
        /// </summary>
        [XmlElement(ElementName = "DESCONTOBONIFICACAO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Descontobonificacao
        {
            get { return descontobonificacao; }
            set { descontobonificacao = value; }
        }

        [XmlElement(ElementName = "DESCONTOFINANCEIRO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Descontofinanceiro
        {
            get { return descontofinanceiro; }
            set { descontofinanceiro = value; }
        }

        [XmlElement(ElementName = "DESCONTOCOMERCIAL", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Descontocomercial
        {
            get { return descontocomercial; }
            set { descontocomercial = value; }
        }

        [XmlElement(ElementName = "QUANTIDADE", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Quantidade
        {
            get { return quantidade; }
            set { quantidade = value; }
        }

        [XmlElement(ElementName = "CODPROD", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codprod
        {
            get { return codprod; }
            set { codprod = value; }
        }

        /// <summary>
        /// In the standard query this takes the item's own auxiliary code and falls back to the
        /// product's. For example, a null item code with product code 789 yields 789.
        /// </summary>
        [XmlElement(ElementName = "CODAUXILIAR", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codauxiliar
        {
            get { return codauxiliar; }
            set { codauxiliar = value; }
        }

        public FaturamentoItem()
        {
        }

        #region Utils
        /// <summary>
        /// The where text goes to Persistencia unchanged alongside the chosen SELECT, so it must be
        /// valid SQL for that query's columns. In the medicine query those columns are the aliases
        /// of the inner subquery A.
        /// </summary>
        public static List<FaturamentoItem> Listar(string where, bool UsaMedicamento)
        {
            // A new Persistencia is built on every call from the current connection string;
            // nothing is cached between calls.
            Persistencia objPersistencia = new Persistencia(OracleObjeto.GetStringConnection());

            // true reads the logged return tables through GetSelectMedicamento; false reads the
            // order items through GetSelectPadrao.
            if (UsaMedicamento)
            {
                return objPersistencia.Listar<FaturamentoItem>(GetSelectMedicamento(), where);
            }
            else
            {
                 return objPersistencia.Listar<FaturamentoItem>(GetSelectPadrao(), where);
            } 
        }

        /// <summary>
        /// Public, unlike the medicine query. It ends in a join condition in its WHERE clause, so
        /// any filter must fit after that clause.
        /// </summary>
        public static string GetSelectPadrao()
        {
            // USAMEDICAMENTO is the constant 'N' and CODMOTIVONAOATEND is always null here. The
            // percentages PERDESC, PERDESCFIN and PERBONIFIC fill the three discount properties.
            string select = @"SELECT 'N' USAMEDICAMENTO
                                   , NVL(PCPEDI.CODAUXILIAR, PCPRODUT.CODAUXILIAR) CODAUXILIAR
                                   , PCPEDI.CODPROD
                                   , PCPEDI.QT QUANTIDADE
                                   , PCPRODUT.UNIDADE
                                   , null CODMOTIVONAOATEND
                                   , PCPEDI.PERDESC DESCONTOCOMERCIAL
                                   , PCPEDI.PERDESCFIN DESCONTOFINANCEIRO
                                   , PCPEDI.PERBONIFIC DESCONTOBONIFICACAO
                                   , PCPEDI.PVENDA
                                   , PCPEDI.ST
                                   , PCPEDI.NUMPED
                                   , PCPEDI.ROWID OID
                                FROM PCPEDI
                                   , PCPRODUT
                               WHERE PCPEDI.CODPROD = PCPRODUT.CODPROD";

            return select;
        }

        /// <summary>
        /// Wrapping the join in subquery A lets outer conditions use aliases such as QUANTIDADE or
        /// PVENDA directly. The closing WHERE 1 = 1 gives those conditions a clause to extend.
        /// </summary>
        private static string GetSelectMedicamento()
        {
            // USAMEDICAMENTO is 'S'. QUANTIDADE is the attended quantity, PVENDA the net price and
            // ST the ST value from the return item. NUMPED comes from the header. No
            // DESCONTOFINANCEIRO or DESCONTOBONIFICACAO column is selected, and columns such as
            // NUMQUEBRA or VLREPASSE have no matching property. Items link to products through
            // CODINTEGRACAO = CODPROD and to their header through five key columns.
            string select = @"SELECT A.*
                                FROM (SELECT 'S' USAMEDICAMENTO
                                           , PCPRODUT.CODAUXILIAR
                                           , PCRETCOPERLOG.ROWID OID
                                           , PCPRODUT.CODPROD
                                           , PCPRODUT.UNIDADE
                                           , PCRETIOPERLOG.NUMQUEBRA
                                           , PCRETIOPERLOG.INTEGRADORA
                                           , PCRETIOPERLOG.CGCCLI
                                           , PCRETCOPERLOG.NUMPED
                                           , PCRETIOPERLOG.NUMPEDVAN
                                           , PCRETIOPERLOG.DTINCLUSAO
                                           , PCRETIOPERLOG.NUMSEQ
                                           , PCRETIOPERLOG.TIPOCODINTEGRACAO
                                           , PCRETIOPERLOG.CODINTEGRACAO
                                           , PCRETIOPERLOG.SITATEND
                                           , PCRETIOPERLOG.QTATEND QUANTIDADE
                                           , PCRETIOPERLOG.QTNAOATEND
                                           , PCRETIOPERLOG.CODMOTIVONAOATEND
                                           , PCRETIOPERLOG.DESCMOTIVONAOATEND
                                           , PCRETIOPERLOG.PRECOBRUTO
                                           , PCRETIOPERLOG.PERCDESC DESCONTOCOMERCIAL
                                           , PCRETIOPERLOG.PRECOLIQUIDO PVENDA
                                           , PCRETIOPERLOG.VLST ST
                                           , PCRETIOPERLOG.VLREPASSE
                                        FROM PCRETIOPERLOG
                                           , PCPRODUT
                                           , PCRETCOPERLOG
                                       WHERE 1 = 1
                                         AND PCRETIOPERLOG.CODINTEGRACAO = PCPRODUT.CODPROD
                                         AND PCRETCOPERLOG.INTEGRADORA = PCRETIOPERLOG.INTEGRADORA
                                         AND PCRETCOPERLOG.CGCCLI = PCRETIOPERLOG.CGCCLI
                                         AND PCRETCOPERLOG.NUMPEDVAN = PCRETIOPERLOG.NUMPEDVAN
                                         AND PCRETCOPERLOG.DTINCLUSAO = PCRETIOPERLOG.DTINCLUSAO
                                         AND PCRETCOPERLOG.NUMQUEBRA = PCRETIOPERLOG.NUMQUEBRA) A
                               WHERE 1 = 1";

            return select;
        }

        /// <summary>
        /// "1=1" is always true, so every row of the chosen query is listed.
        /// </summary>
        public static List<FaturamentoItem> Listar(bool UsaMedicamento)
        {
            return Listar("1=1", UsaMedicamento);
        }

        /// <summary>
        /// Unlike Listar, this passes only the where text and no SELECT, and it has no medicine
        /// flag.
        /// </summary>
        public static bool Existe(string where)
        {
            // Same connection setup as Listar: a fresh Persistencia per call.
            Persistencia objPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return objPersistencia.Existe<FaturamentoItem>(where);
        }
        #endregion
    }
}
