/*
 * Reads per-branch product prices and available stock from Oracle and maps each result row to a
 * SelectProduto object. GetSelect holds a fixed SQL query that joins the product, stock,
 * price-table, supplier, branch and configuration tables, picks six prices out of seven price
 * columns, and computes available quantity. Listar runs that query through a new Persistencia
 * built from OracleObjeto's connection string, together with a condition from the caller. Each
 * property's XmlElement name matches a column alias the query returns. Existe asks Persistencia
 * whether matching rows exist and passes only the condition.
 */
using Integradora.BancoDados;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Integradora.Galvovio.Selects
{
    /// <summary>
    /// XmlType sets the serialized element name to SELECTPRODUTO, upper case like the element names
    /// on the properties.
    /// </summary>
    [XmlType("SELECTPRODUTO")]
    public class SelectProduto : OracleSelect
    {

        /// <summary>
        /// Backing fields, one for each column alias in GetSelect; the decimal fields hold 0 until
        /// a value is set.
        /// </summary>
        private decimal codauxiliar;
        private string codfilial;
        private decimal codprod;
        private string id;
        private string produto;
        private decimal pvendavista;
        private decimal pvenda07dias;
        private decimal pvenda14dias;
        private decimal pvenda21dias;
        private decimal pvenda28dias;
        private decimal pvendacartao;
        private decimal qtdisponivel;

        /// <summary>
        /// DataObjectField arguments are primary key, identity, nullable and length, so this column
        /// is a nullable, non-key field of length 20.
        /// </summary>
        [XmlElement(ElementName = "CODAUXILIAR", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Codauxiliar
        {
            get { return this.codauxiliar; }
            set { this.codauxiliar = value; }
        }

        /// <summary>
        /// Branch code, recorded as non-nullable with length 2; in the query it comes from
        /// PCEST.CODFILIAL.
        /// </summary>
        [XmlElement(ElementName = "CODFILIAL", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 2)]
        public string Codfilial
        {
            get { return this.codfilial; }
            set { this.codfilial = value; }
        }

        /// <summary>
        /// Product code from PCEST.CODPROD, recorded as non-nullable with length 6.
        /// </summary>
        [XmlElement(ElementName = "CODPROD", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codprod
        {
            get { return this.codprod; }
            set { this.codprod = value; }
        }

        /// <summary>
        /// Holds PCPRODUT.ROWID as a string, so it identifies the product row, not the stock or
        /// price row.
        /// </summary>
        [XmlElement(ElementName = "ID", DataType = "ROWID", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Product description, read from PCPRODUT.DESCRICAO under the alias PRODUTO.
        /// </summary>
        [XmlElement(ElementName = "PRODUTO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 40)]
        public string Produto
        {
            get { return this.produto; }
            set { this.produto = value; }
        }

        /// <summary>
        /// Cash price: the query picks one of PCTABPR.PVENDA1 to PVENDA7 according to
        /// NUMTABELA_AVISTA.
        /// </summary>
        [XmlElement(ElementName = "PVENDAVISTA", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvendavista
        {
            get { return this.pvendavista; }
            set { this.pvendavista = value; }
        }

        /// <summary>
        /// Price picked by NUMTABELA_07DIAS; the 14, 21 and 28 day and card prices below follow the
        /// same rule with their own columns.
        /// </summary>
        [XmlElement(ElementName = "PVENDA07DIAS", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvenda07dias
        {
            get { return this.pvenda07dias; }
            set { this.pvenda07dias = value; }
        }

        [XmlElement(ElementName = "PVENDA14DIAS", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvenda14dias
        {
            get { return this.pvenda14dias; }
            set { this.pvenda14dias = value; }
        }

        [XmlElement(ElementName = "PVENDA21DIAS", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvenda21dias
        {
            get { return this.pvenda21dias; }
            set { this.pvenda21dias = value; }
        }

        [XmlElement(ElementName = "PVENDA28DIAS", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvenda28dias
        {
            get { return this.pvenda28dias; }
            set { this.pvenda28dias = value; }
        }

        [XmlElement(ElementName = "PVENDACARTAO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvendacartao
        {
            get { return this.pvendacartao; }
            set { this.pvendacartao = value; }
        }

        /// <summary>
        /// Stock on hand minus blocked and reserved quantities, computed in the query with nulls
        /// counted as 0.
        /// </summary>
        [XmlElement(ElementName = "QTDISPONIVEL", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 22)]
        public decimal Qtdisponivel
        {
            get { return this.qtdisponivel; }
            set { this.qtdisponivel = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances when
        /// deserializing.
        /// </summary>
        public SelectProduto()
        { }

        /// <summary>
        /// A new Persistencia is built on each call, so no connection object is kept between calls.
        /// The where text is passed next to the query from GetSelect.
        /// </summary>
        public static List<SelectProduto> Listar(string where)
        {
            Persistencia persistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return persistencia.Listar<SelectProduto>(SelectProduto.GetSelect(), where);
        }

        public static List<SelectProduto> Listar()
        {
            // "1=1" is always true, so the caller adds no restriction and every row the query
            // itself allows is returned.
            return SelectProduto.Listar("1=1");
        }

        /// <summary>
        /// Only the condition reaches Persistencia.Existe; GetSelect is not passed here, unlike in
        /// Listar.
        /// </summary>
        public static bool Existe(string where)
        {
            Persistencia persistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return persistencia.Existe<SelectProduto>(where);
        }

        /// <summary>
        /// Returns the same constant query text on every call; nothing in it depends on parameters.
        /// </summary>
        public static string GetSelect()
        {
            // Each CASE maps a table number stored in PCECOMMERCEFENREVAN to the price column of
            // that number, and any other value, including null, falls back to PVENDA1. For
            // example, NUMTABELA_14DIAS = 3 gives PVENDA3, and 9 gives PVENDA1. Because all seven
            // PVENDA columns must be greater than 0, every chosen price is positive. Available
            // quantity with QTESTGER 100, QTBLOQUEADA 10 and QTRESERV null is 100 - 10 - 0 = 90,
            // and it goes below zero when blocked plus reserved exceed stock.
            string SELECT = @"SELECT A.*
                FROM (SELECT PCPRODUT.ROWID ID
                           , PCEST.CODFILIAL
                           , PCEST.CODPROD
                           , PCPRODUT.CODAUXILIAR
                           , PCPRODUT.DESCRICAO PRODUTO
                           
                           , CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 1 THEN PCTABPR.PVENDA1
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 2 THEN PCTABPR.PVENDA2
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 3 THEN PCTABPR.PVENDA3
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 4 THEN PCTABPR.PVENDA4
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 5 THEN PCTABPR.PVENDA5
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 6 THEN PCTABPR.PVENDA6
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 7 THEN PCTABPR.PVENDA7
                                  ELSE PCTABPR.PVENDA1
                             END PVENDAVISTA
                           , CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 1 THEN PCTABPR.PVENDA1
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 2 THEN PCTABPR.PVENDA2
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 3 THEN PCTABPR.PVENDA3
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 4 THEN PCTABPR.PVENDA4
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 5 THEN PCTABPR.PVENDA5
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 6 THEN PCTABPR.PVENDA6
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 7 THEN PCTABPR.PVENDA7
                                  ELSE PCTABPR.PVENDA1
                             END PVENDA07DIAS
                           , CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 1 THEN PCTABPR.PVENDA1
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 2 THEN PCTABPR.PVENDA2
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 3 THEN PCTABPR.PVENDA3
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 4 THEN PCTABPR.PVENDA4
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 5 THEN PCTABPR.PVENDA5
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 6 THEN PCTABPR.PVENDA6
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 7 THEN PCTABPR.PVENDA7
                                  ELSE PCTABPR.PVENDA1
                             END PVENDA14DIAS
                           , CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 1 THEN PCTABPR.PVENDA1
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 2 THEN PCTABPR.PVENDA2
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 3 THEN PCTABPR.PVENDA3
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 4 THEN PCTABPR.PVENDA4
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 5 THEN PCTABPR.PVENDA5
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 6 THEN PCTABPR.PVENDA6
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 7 THEN PCTABPR.PVENDA7
                                  ELSE PCTABPR.PVENDA1
                             END PVENDA21DIAS
                           , CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 1 THEN PCTABPR.PVENDA1
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 2 THEN PCTABPR.PVENDA2
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 3 THEN PCTABPR.PVENDA3
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 4 THEN PCTABPR.PVENDA4
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 5 THEN PCTABPR.PVENDA5
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 6 THEN PCTABPR.PVENDA6
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 7 THEN PCTABPR.PVENDA7
                                  ELSE PCTABPR.PVENDA1
                             END PVENDA28DIAS
                           , CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 1 THEN PCTABPR.PVENDA1
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 2 THEN PCTABPR.PVENDA2
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 3 THEN PCTABPR.PVENDA3
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 4 THEN PCTABPR.PVENDA4
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 5 THEN PCTABPR.PVENDA5
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 6 THEN PCTABPR.PVENDA6
                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 7 THEN PCTABPR.PVENDA7
                                  ELSE PCTABPR.PVENDA1
                             END PVENDACARTAO
                    
                           , NVL(PCEST.QTESTGER,0) - NVL(PCEST.QTBLOQUEADA,0) - NVL(PCEST.QTRESERV,0) QTDISPONIVEL
                        FROM PCPRODUT
                           , PCEST
                           , PCTABPR
                           , PCFORNEC
                           , PCFILIAL
                           , PCCONSUM
                           , PCECOMMERCEFENREVAN
                       WHERE PCPRODUT.CODAUXILIAR IS NOT NULL
                         AND PCPRODUT.CODAUXILIAR > 0
                         AND PCPRODUT.CODPROD = PCEST.CODPROD
                         AND PCTABPR.CODPROD = PCEST.CODPROD
                         AND PCPRODUT.USAECOMMERCEFENREVAN = 'S'
                         AND PCFILIAL.CODIGO  = PCEST.CODFILIAL
                         AND PCPRODUT.CODFORNEC = PCFORNEC.CODFORNEC
                         AND PCTABPR.NUMREGIAO = NVL(PCECOMMERCEFENREVAN.NUMREGIAO,NVL(PCFILIAL.NUMREGIAOPADRAO, PCCONSUM.NUMREGIAOPADRAO))
                         AND PCFORNEC.USAECOMMERCEFENREVAN = 'S'
                         AND PCEST.CODFILIAL = PCECOMMERCEFENREVAN.CODFILIAL
                         AND PCTABPR.PVENDA1 > 0
                         AND PCTABPR.PVENDA2 > 0
                         AND PCTABPR.PVENDA3 > 0
                         AND PCTABPR.PVENDA4 > 0
                         AND PCTABPR.PVENDA5 > 0
                         AND PCTABPR.PVENDA6 > 0
                         AND PCTABPR.PVENDA7 > 0
                ) A
             WHERE 1=1 ";

            // The caller gets the full text, including the trailing space after WHERE 1=1.
            return SELECT;
        }
    }
}
