/*
 * Reads promotion rows that each cover a quantity range from QTINICIAL to QTFINAL, with a price or
 * discounts, from Oracle and returns them as lists of PromocaoPorFaixa objects, which
 * XmlSerializer writes as PROMOCAOPORFAIXA elements. Two query builders fill the same class.
 * GetSelect reads VIEW_OL_CONDVENDAPROD_FAIXA for system QUARETRA, and GetSelectDistribuicao reads
 * PCDESCONTO. Listar and ListarDistribuicao each build a new Persistencia from OracleObjeto's
 * connection string and pass it the chosen select plus the caller's where; neither select holds a
 * caller filter, and both end in a "WHERE 1=1"-style clause.
 */
using Integradora.BancoDados;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Integradora.QuareTra.Retornos
{
    [XmlType("PROMOCAOPORFAIXA")]
    public class PromocaoPorFaixa : OracleSelect
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; decimal fields start at 0 and
        /// strings at null until set.
        /// </summary>
        public PromocaoPorFaixa()
        {
        }

        /// <summary>
        /// Neither GetSelect nor GetSelectDistribuicao selects an OID column.
        /// </summary>
        private string oid;
        /// <summary>
        /// Selected by GetSelect only; GetSelectDistribuicao has no TIPOPROMOCAO column.
        /// </summary>
        private string tipopromocao;
        private decimal precofabrica;
        private decimal codcondicaovenda;
        private decimal vlst;
        /// <summary>
        /// Lower and upper bounds of a row's quantity range. GetSelectDistribuicao takes them from
        /// QTINI and QTFIM and drops PCDESCONTO rows where either is null.
        /// </summary>
        private decimal qtinicial;
        private decimal qtfinal;
        /// <summary>
        /// Only GetSelect selects PRECO.
        /// </summary>
        private decimal preco;
        private string codbarraean;
        private decimal descontobonificado;
        private decimal descontoadicional;
        private decimal descontofinanceiro;
        private decimal descontopromocional;

        // ROWID to Update
        [XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get
            {
                return oid;
            }
            set
            {
                oid = value;
            }
        }
        // END ROWID

        [XmlElement(ElementName = "TIPOPROMOCAO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string TipoPromocao
        {
            get
            {
                return tipopromocao;
            }
            set
            {
                tipopromocao = value;
            }
        }

        [XmlElement(ElementName = "PRECOFABRICA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal PrecoFabrica
        {
            get
            {
                return precofabrica;
            }
            set
            {
                precofabrica = value;
            }
        }

        [XmlElement(ElementName = "CODCONDICAOVENDA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal CodCondicaoVenda
        {
            get
            {
                return codcondicaovenda;
            }
            set
            {
                codcondicaovenda = value;
            }
        }

        [XmlElement(ElementName = "VLST", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal VlST
        {
            get
            {
                return vlst;
            }
            set
            {
                vlst = value;
            }
        }

        [XmlElement(ElementName = "QTINICIAL", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal QtInicial
        {
            get
            {
                return qtinicial;
            }
            set
            {
                qtinicial = value;
            }
        }
        [XmlElement(ElementName = "QTFINAL", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal QtFinal
        {
            get
            {
                return qtfinal;
            }
            set
            {
                qtfinal = value;
            }
        }
        [XmlElement(ElementName = "PRECO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal Preco
        {
            get
            {
                return preco;
            }
            set
            {
                preco = value;
            }
        }
        [XmlElement(ElementName = "CODBARRAEAN", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public string Codbarraean
        {
            get
            {
                return codbarraean;
            }
            set
            {
                codbarraean = value;
            }
        }
        /// <summary>
        /// Comes from PERCBONIFICVENDA in GetSelect; GetSelectDistribuicao selects no
        /// DESCONTOBONIFICADO.
        /// </summary>
        [XmlElement(ElementName = "DESCONTOBONIFICADO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal DescontoBonificado
        {
            get
            {
                return descontobonificado;
            }
            set
            {
                descontobonificado = value;
            }
        }
        /// <summary>
        /// The same property is fed by different columns depending on the query. GetSelect maps
        /// PERCDESC to DESCONTOADICIONAL and PRECOPROMOCIONAL to DESCONTOPROMOCIONAL.
        /// GetSelectDistribuicao maps PERCDESCMAX to DESCONTOADICIONAL and PERCDESC to
        /// DESCONTOPROMOCIONAL.
        /// </summary>
        [XmlElement(ElementName = "DESCONTOADICIONAL", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal DescontoAdicional
        {
            get
            {
                return descontoadicional;
            }
            set
            {
                descontoadicional = value;
            }
        }
        /// <summary>
        /// Comes from PERCDESCFIN in both queries.
        /// </summary>
        [XmlElement(ElementName = "DESCONTOFINANCEIRO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal DescontoFinanceiro
        {
            get
            {
                return descontofinanceiro;
            }
            set
            {
                descontofinanceiro = value;
            }
        }
        [XmlElement(ElementName = "DESCONTOPROMOCIONAL", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal DescontoPromocional
        {
            get
            {
                return descontopromocional;
            }
            set
            {
                descontopromocional = value;
            }
        }

        

        /// <summary>
        /// Passes GetSelect's text and the caller's where, unchanged, to a new Persistencia; the
        /// where must be a valid Oracle condition.
        /// </summary>
        public static List<PromocaoPorFaixa> Listar(string where)
        {
            Persistencia persist = new Persistencia(OracleObjeto.GetStringConnection());
            return persist.Listar<PromocaoPorFaixa>(GetSelect(), where);
        }

        /// <summary>
        /// Same flow as Listar, but with GetSelectDistribuicao, so rows come from PCDESCONTO rather
        /// than the band view.
        /// </summary>
        public static List<PromocaoPorFaixa> ListarDistribuicao(string where)
        {
            Persistencia persist = new Persistencia(OracleObjeto.GetStringConnection());
            return persist.Listar<PromocaoPorFaixa>(GetSelectDistribuicao(), where);
        }

        /// <summary>
        /// "1=1" matches every row the join produces.
        /// </summary>
        public static List<PromocaoPorFaixa> Listar()
        {
            return Listar("1=1");
        }

        /// <summary>
        /// Delegates to Persistencia.Existe&lt;PromocaoPorFaixa&gt; with the where alone; neither
        /// select built here is used.
        /// </summary>
        public static Boolean Existe(string where)
        {
            Persistencia persist = new Persistencia(OracleObjeto.GetStringConnection());
            return persist.Existe<PromocaoPorFaixa>(where);
        }

        /// <summary>
        /// PCCLIENT is tied in only through PCPRACA's NUMREGIAO matching the view's, so each view
        /// row repeats once for every client whose CODPRACA lies in that region, each copy carrying
        /// that client's CNPJ_CPF. Example: a view row in a region holding 3 clients yields 3 rows.
        /// Unlike the Promocao queries, this one has no date window, client exclusion or barcode
        /// filter.
        /// </summary>
        public static string GetSelect()
        {
            String sql = "SELECT A.*                                                                                     \r\n" +
                                   "  FROM (\r\n" +
                                   "        SELECT VIEW_OL_CONDVENDAPROD_FAIXA.CODPROD\r\n" +
                                   "             , TO_CHAR(VIEW_OL_PRODUTO.CODAUXILIAR) CODBARRAEAN --Código de barra \r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.QTINICIAL\r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.QTFINAL     \r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.PRECO\r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.PERCDESC AS DESCONTOADICIONAL\r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.PRECOPROMOCIONAL AS DESCONTOPROMOCIONAL\r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.PERCDESCFIN AS DESCONTOFINANCEIRO\r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.PERCBONIFICVENDA AS DESCONTOBONIFICADO\r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.TIPOPROMOCAO\r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.VLST\r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.PRECOFABRICA\r\n" +
                                   "             , VIEW_OL_CONDVENDAPROD_FAIXA.CODCONDICAOVENDA\r\n" +
                                   "             , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]','') CNPJ_CPF                       \r\n" +
                                   "             , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]','') CNPJ_FILIAL  \r\n" +
                                   "          FROM VIEW_OL_CONDVENDAPROD_FAIXA\r\n" +
                                   "             , VIEW_OL_PRODUTO\r\n" +
                                   "             , PCCLIENT\r\n" +
                                   "             , PCFILIAL\r\n" +
                                   "             , PCPRACA\r\n" +
                                   "         WHERE (VIEW_OL_CONDVENDAPROD_FAIXA.CODSISTEMA       = 'QUARETRA')\r\n" +
                                   "           AND (VIEW_OL_PRODUTO.CODPROD                      = VIEW_OL_CONDVENDAPROD_FAIXA.CODPROD)\r\n" +
                                   "           AND (VIEW_OL_CONDVENDAPROD_FAIXA.CODFILIAL        = PCFILIAL.CODIGO)\r\n" +
                                   "           AND (PCCLIENT.CODPRACA                            = PCPRACA.CODPRACA)\r\n" +
                                   "           AND (VIEW_OL_CONDVENDAPROD_FAIXA.NUMREGIAO        = PCPRACA.NUMREGIAO)\r\n" +
                                   "       ) A                                                                                      \r\n" +
                                   "     WHERE 1=1 ";
            return sql;
        }

        /// <summary>
        /// The (+) outer joins on PCFILIAL and PCCLIENT keep a PCDESCONTO row even when its
        /// CODFILIAL or CODCLI is null or matches nothing; such rows get null CNPJ_FILIAL or
        /// CNPJ_CPF. PCPRODUT is an inner join, so the product must exist. The query also selects
        /// CODCLI, CODIGO, CODFILIAL and PCDESCONTO.CODCLI aliased CLIENTE, which no property here
        /// maps. It has no PRECO, TIPOPROMOCAO, VLST, PRECOFABRICA, CODCONDICAOVENDA or
        /// DESCONTOBONIFICADO columns.
        /// </summary>
        public static string GetSelectDistribuicao()
        {
            String sql = "SELECT A.*\r\n" +
                                   "  FROM (SELECT PCDESCONTO.CODPROD,\r\n" +
        "               TO_CHAR(PCPRODUT.CODAUXILIAR) CODBARRAEAN, --Código de barra \r\n" +
                                   "               PCDESCONTO.QTINI QTINICIAL,\r\n" +
                                   "               PCDESCONTO.QTFIM QTFINAL,\r\n" +
                                   "               PCDESCONTO.PERCDESCMAX AS DESCONTOADICIONAL,\r\n" +
                                   "               PCDESCONTO.PERCDESC AS DESCONTOPROMOCIONAL,\r\n" +
                                   "               PCDESCONTO.PERCDESCFIN AS DESCONTOFINANCEIRO,\r\n" +
                                   "               REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CPF,\r\n" +
                                   "               REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL,\r\n" +
                                   "               PCCLIENT.CODCLI,\r\n" +
                                   "               PCFILIAL.CODIGO,\r\n" +
                                   "               PCDESCONTO.CODFILIAL,\r\n" +
                                   "               PCDESCONTO.CODCLI CLIENTE\r\n" +
                                   "          FROM PCDESCONTO, PCPRODUT, PCCLIENT, PCFILIAL\r\n" +
                                   "         WHERE PCPRODUT.CODPROD = PCDESCONTO.CODPROD\r\n" +
                                   "           AND PCFILIAL.CODIGO (+) = PCDESCONTO.CODFILIAL\r\n" +
                                   "           AND PCCLIENT.CODCLI (+) = PCDESCONTO.CODCLI\r\n" +
                                   "           AND PCDESCONTO.QTINI IS NOT NULL\r\n" +
                                   "           AND PCDESCONTO.QTFIM IS NOT NULL) A\r\n" +
                                   " WHERE 1 = 1 ";
            return sql;
        }
    }
}
