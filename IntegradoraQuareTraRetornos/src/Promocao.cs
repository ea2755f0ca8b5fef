/*
 * Reads promotional prices per client and product from an Oracle database and returns them as
 * lists of Promocao objects, which XmlSerializer can write as PROMOCAO elements. Listar chooses
 * one of two query builders. GetSelectMedicamento reads commercial conditions and medicine
 * promotions from the VIEW_OL_CONDVENDAPROD views and computes the final price in SQL.
 * GetSelectPadrao reads fixed promotional prices from PCPRECOPROM. Both return a query whose outer
 * layer is "SELECT A.*, NULL IMPEDIMENTO ... WHERE 1=1 ", and Listar hands that text and a filter
 * to Persistencia; the class holds no shared state between calls.
 */
using Integradora.BancoDados;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// The XmlType name makes serialized instances appear as PROMOCAO elements, and each property's
    /// XmlElement name matches the upper-case column alias the queries produce, such as PRECOFINAL
    /// or CODBARRAEAN.
    /// </summary>
    [XmlType("PROMOCAO")]
    public class Promocao : OracleSelect
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; until a setter runs, string
        /// fields stay null and decimal fields stay 0.
        /// </summary>
        public Promocao()
        {
        }

        /// <summary>
        /// Holds a ROWID as text: the medicamento query fills it from the PCPRODUT row, and the
        /// padrao query from the PCPRECOPROM row, so which table it points into depends on the
        /// query that produced the object.
        /// </summary>
        private string oid;
        private decimal codcondicaovenda;
        private string codplanopagamento;
        /// <summary>
        /// Backs CodProduto (CODPRODUTO); only the medicamento query selects that column.
        /// </summary>
        private string codprotudo;
        private string codfabrica;
        private string nomefabricante;
        private string restricaovenda;
        private string cnpj_filial;
        private string cnpj_cpf;
        /// <summary>
        /// Filled from CODPROMOCAOMED in the medicamento query and from CODPRECOPROM in the padrao
        /// query.
        /// </summary>
        private decimal codpromocao;
        private decimal precofabrica;
        private decimal descontofinanceiro;
        private decimal descontobonificado;
        private decimal descontoadicional;
        private decimal descontopromocional;
        private decimal precominimo;
        /// <summary>
        /// The medicamento query already adds NVL(VLST,0) into PRECOFINAL, so there this amount is
        /// part of precofinal. The padrao query selects it but does not add it to the price.
        /// </summary>
        private decimal vlst;
        /// <summary>
        /// Computed from the promotion type plus VLST in the medicamento query; copied unchanged
        /// from PRECOFIXO in the padrao query.
        /// </summary>
        private decimal precofinal;
        private string codbarraean;
        /// <summary>
        /// Both queries select IMPEDIMENTO as a literal NULL in their outer SELECT.
        /// </summary>
        private string impedimento;

        // ROWID to Update
            [XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
            [DataObjectField(false, false, true, 10)]
            public String OID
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
        
        [XmlElement(ElementName = "CODCONDICAOVENDA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 30)]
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

        /// <summary>
        /// Comes from VIEW_OL_CONDVENDACLI.CODPLPAG in the medicamento query; the padrao query
        /// selects no CODPLANOPAGAMENTO column.
        /// </summary>
        [XmlElement(ElementName = "CODPLANOPAGAMENTO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 30)]
        public string CodPlanoPagamento
        {
            get
            {
                return codplanopagamento;
            }
            set
            {
                codplanopagamento = value;
            }
        }

        [XmlElement(ElementName = "CODPRODUTO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 30)]
        public string CodProduto
        {
            get
            {
                return codprotudo;
            }
            set
            {
                codprotudo = value;
            }
        }
        
        /// <summary>
        /// DataObjectField takes primary key, identity, nullable and length in that order.
        /// CodFabrica, NomeFabricante, CodPromocao, the prices, discounts, VlST and Codbarraean are
        /// declared non-nullable. OID, CodCondicaoVenda, CodPlanoPagamento, CodProduto,
        /// RestricaoVenda, both CNPJ fields and Impedimento are declared nullable.
        /// </summary>
        [XmlElement(ElementName = "CODFABRICA", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 30)]
        public string CodFabrica
        {
            get
            {
                return codfabrica;
            }
            set
            {
                codfabrica = value;
            }
        }
        [XmlElement(ElementName = "NOMEFABRICANTE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 40)]
        public string NomeFabricante
        {
            get
            {
                return nomefabricante;
            }
            set
            {
                nomefabricante = value;
            }
        }
        /// <summary>
        /// Declared with length 1; both queries select RESTRICAOVENDA as NULL.
        /// </summary>
        [XmlElement(ElementName = "RESTRICAOVENDA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 1)]
        public String RestricaoVenda
        {
            get
            {
                return restricaovenda;
            }
            set
            {
                restricaovenda = value;
            }
        }
        /// <summary>
        /// Both document fields are stripped in SQL by REGEXP_REPLACE(..., '[^0-9]', ''), so they
        /// hold digits only; for example, 12.3-4 arrives as 1234.
        /// </summary>
        [XmlElement(ElementName = "CNPJ_FILIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJ_Filial
        {
            get
            {
                return cnpj_filial;
            }
            set
            {
                cnpj_filial = value;
            }
        }
        /// <summary>
        /// Taken from the client's PCCLIENT.CGCENT, while CNPJ_Filial comes from the branch's
        /// PCFILIAL.CGC.
        /// </summary>
        [XmlElement(ElementName = "CNPJ_CPF", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJ_CPF
        {
            get
            {
                return cnpj_cpf;
            }
            set
            {
                cnpj_cpf = value;
            }
        }
        [XmlElement(ElementName = "CODPROMOCAO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal CodPromocao
        {
            get
            {
                return codpromocao;
            }
            set
            {
                codpromocao = value;
            }
        }

        /// <summary>
        /// Selected from the condition view in the medicamento query; the padrao query selects no
        /// PRECOFABRICA column.
        /// </summary>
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

        /// <summary>
        /// In the medicamento query, DESCONTOFINANCEIRO, DESCONTOBONIFICADO and DESCONTOPROMOCIONAL
        /// come from PERCDESCFIN, PERCBONIFICVENDA and PERCDESC, and DESCONTOADICIONAL is the
        /// literal 0. The padrao query selects 0 for all four.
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
        /// The padrao query sets PRECOMINIMO equal to PRECOFIXO, the same value as PRECOFINAL. The
        /// medicamento query selects no PRECOMINIMO and emits QTDEMINIMA 0 instead, which no
        /// property here maps.
        /// </summary>
        [XmlElement(ElementName = "PRECOMINIMO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal PrecoMinimo
        {
            get
            {
                return precominimo;
            }
            set
            {
                precominimo = value;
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

        [XmlElement(ElementName = "PRECOFINAL", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal PrecoFinal
        {
            get
            {
                return precofinal;
            }
            set
            {
                precofinal = value;
            }
        }

        /// <summary>
        /// Built as TO_CHAR(PCPRODUT.CODAUXILIAR). Both queries require CODAUXILIAR IS NOT NULL, so
        /// every returned row carries a barcode string.
        /// </summary>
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

        [XmlElement(ElementName = "IMPEDIMENTO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 1)]
        public string Impedimento
        {
            get
            {
                return impedimento;
            }
            set
            {
                impedimento = value;
            }
        }

        /// <summary>
        /// UsaMedicamento selects the query. On the medicamento path, the caller's filter is
        /// written into the inner subquery, so it can reference the joined tables' columns, with
        /// A.CODCONDICAOVENDA rewritten. On the padrao path, the select holds no filter and the
        /// where is passed on separately. Either way, the where must be a complete Oracle
        /// condition.
        /// </summary>
        public static List<Promocao> Listar(string where, Boolean UsaMedicamento)
        {
            // A new Persistencia is built from OracleObjeto.GetStringConnection() on every call;
            // nothing is kept between calls.
            Persistencia persist = new Persistencia(OracleObjeto.GetStringConnection());
            if(UsaMedicamento)
            {
                // The filter is already inside the SQL text, so only the neutral condition 1=1 is
                // handed on.
                return persist.Listar<Promocao>(GetSelectMedicamento(where), "1=1");
            }
            else
            {
                // The padrao select contains no caller filter; the where goes to Persistencia next
                // to the select text, which ends in "WHERE 1=1 ".
                return persist.Listar<Promocao>(GetSelectPadrao(), where);
            }
        }

        /// <summary>
        /// "1=1" matches every row. On the medicamento path it becomes "... AND 1=1) A", which
        /// leaves the join and filter conditions as the only restriction.
        /// </summary>
        public static List<Promocao> Listar(Boolean UsaMedicamento)
        {
            return Listar("1=1", UsaMedicamento);
        }

        /// <summary>
        /// Delegates to Persistencia.Existe&lt;Promocao&gt; with the caller's where alone; it calls
        /// neither GetSelectMedicamento nor GetSelectPadrao.
        /// </summary>
        public static Boolean Existe(string where)
        {
            Persistencia persist = new Persistencia(OracleObjeto.GetStringConnection());
            return persist.Existe<Promocao>(where);
        }

        /// <summary>
        /// The where argument is spliced in after a trailing "AND" inside the subquery, so it must
        /// be a full condition; a null where throws NullReferenceException at where.Replace before
        /// any SQL is built. Every A.CODCONDICAOVENDA is rewritten to
        /// VIEW_OL_CONDVENDAPROD.CODCONDICAOVENDA because the alias A only exists outside the
        /// subquery. Other A.-prefixed column references are left as they are.
        /// </summary>
        public static string GetSelectMedicamento(string where)
        {
            // The inner query links client to PCPRACA, PCPRACA's region to the condition view, and
            // the view to branch, product, supplier and PCPROMOCAOMED. It keeps only system
            // QUARETRA, promotion types D and P, non-excluded clients and products with a barcode,
            // and promotions whose date window contains TRUNC(SYSDATE), inclusive at both ends.
            // NVL(PCPRODUT.OBS,'X') lets products with a null OBS through, because a plain OBS <>
            // 'PV' is unknown for null and would drop them.
            string sql = " SELECT A.*                                                                                            \r\n" +
                                   "      , NULL IMPEDIMENTO --Impedimento para venda ao cliente\r\n" + 
                                   "   FROM (-- PROMOÇÕES DE DESCONTO/PREÇO FIXO\r\n" +
                                   "         SELECT VIEW_OL_CONDVENDAPROD.CODCONDICAOVENDA CODCONDICAOVENDA --MOD23-CONDIÇÃO COMERCIAL\r\n" + 
                                   "              , PCCLIENT.CODCLI --Código do cliente\r\n" + 
                                   "              , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CPF --CNPJ/CPF sem formatação do cliente\r\n" +
                                   "              , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL --CNPJ/CPF sem formatação da filial\r\n" + 
                                   "              , PCCLIENT.CLIENTE --Nome do cliente\r\n" + 
                                   "              , VIEW_OL_CONDVENDACLI.CODPLPAG CODPLANOPAGAMENTO \r\n" + 
                                   "              , TO_CHAR(PCPRODUT.CODAUXILIAR) CODBARRAEAN --Código de barra\r\n" + 
                                   "              , PCPRODUT.CODPROD CODPRODUTO\r\n" +
                                   "              , PCPRODUT.CODFAB CODFABRICA --Código de fábrica\r\n" + 
                                   "              , PCFORNEC.FORNECEDOR NOMEFABRICANTE --Nome do fabricante\r\n" + 
                                   "              , PCPRODUT.ROWID OID --MOD23 --Rowid da tabela de promoção\r\n" + 
                                   "              , VIEW_OL_CONDVENDAPROD.VLST --MOD23-VALOR DO ST SOBRE PREÇO LIQUIDO --Valor do ST                                                                   \r\n" + 
                                   "              , VIEW_OL_CONDVENDAPROD.CODPROMOCAOMED CODPROMOCAO --MOD23-CODIGO DA PROMOÇÃO --Código do preço promocional\r\n" + 
                                   "              , CASE WHEN (VIEW_OL_CONDVENDAPROD.TIPOPROMOCAO = 'P') THEN\r\n" + 
                                   "                  (VIEW_OL_CONDVENDAPROD.PRECOPROMOCIONAL + NVL(VIEW_OL_CONDVENDAPROD.VLST,0))\r\n" + 
                                   "                ELSE\r\n" + 
                                   "                  (ROUND(VIEW_OL_CONDVENDAPROD.PRECO * (1 - (NVL(VIEW_OL_CONDVENDAPROD.PERCDESC,0) / 100)), NUMCASASDECVENDA) + NVL(VIEW_OL_CONDVENDAPROD.VLST,0))\r\n" + 
                                   "                END PRECOFINAL --MOD23-PREÇO LIQUIDO + ST SOBRE PREÇO LIQUIDO --Preço final\r\n" + 
                                   "              , 0 QTDEMINIMA --MOD23- Não existe Preço Mínimo, mas Qtde Mínima)                                        \r\n" +
                                   "              , VIEW_OL_CONDVENDAPROD.PERCDESC DESCONTOPROMOCIONAL --MOD23 --Desconto promocional                                        \r\n" + 
                                   "              , VIEW_OL_CONDVENDAPROD.PERCDESCFIN DESCONTOFINANCEIRO --Desconto financeiro                                          \r\n" + 
                                   "              , VIEW_OL_CONDVENDAPROD.PERCBONIFICVENDA DESCONTOBONIFICADO --Desconto bonificado                                            \r\n" + 
                                   "              , 0 DESCONTOADICIONAL --Desconto adicional                                            \r\n" + 
                                   "              , VIEW_OL_CONDVENDAPROD.PRECOFABRICA --MOD23\r\n" + 
                                   "              , TO_DATE(NULL) DTULTIMAMODIFICACAO --MOD23-NÃO TENHO ESTA INFORMAÇÃO FÁCIL--Data da última modificação\r\n" + 
                                   "              , NULL RESTRICAOVENDA --Restrição de venda\r\n" + 
                                   "           FROM PCCLIENT                                                                                \r\n" + 
                                   "              , PCPRACA                                                                                 \r\n" + 
                                   "              , PCFORNEC                                                                                \r\n" + 
                                   "              , PCPRODUT                                                                                \r\n" + 
                                   "              , VIEW_OL_CONDVENDAPROD --MOD23                                                                             \r\n" + 
                                   "              , PCFILIAL  \r\n" + 
                                   "              , PCCONSUM\r\n" + 
                                   "              , VIEW_OL_CONDVENDACLI --MOD23                                            \r\n" + 
					               "              , PCPROMOCAOMED --MOD23                                            \r\n" +
                                   "          WHERE PCCLIENT.CODPRACA = PCPRACA.CODPRACA           \r\n" + 
            "            AND VIEW_OL_CONDVENDAPROD.NUMREGIAO = PCPRACA.NUMREGIAO --MOD23\r\n" +
            "            AND VIEW_OL_CONDVENDAPROD.CODFILIAL = PCFILIAL.CODIGO --MOD23\r\n" +
            "            AND VIEW_OL_CONDVENDAPROD.CODPROD = PCPRODUT.CODPROD --MOD23                                                                                                                                  \r\n" + 
                                   "            AND PCPRODUT.CODFORNEC = PCFORNEC.CODFORNEC                                                 \r\n" + 
                                   "            AND TRUNC(SYSDATE) BETWEEN PCPROMOCAOMED.DATAINICIAL AND PCPROMOCAOMED.DATAFINAL --MOD23 \r\n" + 
            "            AND PCCLIENT.DTEXCLUSAO IS NULL                                                             \r\n" + 
                                   "            AND PCPRODUT.CODAUXILIAR IS NOT NULL                                              \r\n" + 
                                   "            AND PCPRODUT.DTEXCLUSAO IS NULL \r\n" +
                                   "            AND NVL(PCPRODUT.OBS,'X') <> 'PV'                                                                         \r\n" + 
            "            AND VIEW_OL_CONDVENDAPROD.CODSISTEMA = 'QUARETRA' --MOD23\r\n" + 
                                   "            AND VIEW_OL_CONDVENDAPROD.TIPOPROMOCAO IN ('D','P') --MOD23-PROMOÇÃO DE DESCONTO/PREÇO FIXO\r\n" + 
            "            AND VIEW_OL_CONDVENDACLI.CODSISTEMA = VIEW_OL_CONDVENDAPROD.CODSISTEMA --MOD23\r\n" + 
                                   "            AND VIEW_OL_CONDVENDACLI.CODCONDICAOVENDA = VIEW_OL_CONDVENDAPROD.CODCONDICAOVENDA --MOD23\r\n" + 
                                   "            AND VIEW_OL_CONDVENDACLI.CODCLI = PCCLIENT.CODCLI --MOD23\r\n" + 
                                   "            AND VIEW_OL_CONDVENDAPROD.CODPROMOCAOMED = PCPROMOCAOMED.CODPROMOCAOMED AND " + where.Replace("A.CODCONDICAOVENDA", "VIEW_OL_CONDVENDAPROD.CODCONDICAOVENDA") + ") A                                                                                            \r\n" +
                                   "     WHERE 1=1 ";
            // PRECOFINAL depends on TIPOPROMOCAO. For 'P' it is PRECOPROMOCIONAL + NVL(VLST,0).
            // Otherwise, and only 'D' passes the filter, it is PRECO reduced by PERCDESC percent,
            // rounded to NUMCASASDECVENDA places, plus NVL(VLST,0). Example: PRECO 50, PERCDESC
            // 10, NUMCASASDECVENDA 2 and VLST 3 give ROUND(50 × 0.90, 2) + 3 = 48. A null PERCDESC
            // counts as 0, so the full PRECO is used.
            return sql;
        }

        /// <summary>
        /// Takes no parameter; all caller filtering arrives through the where that Listar passes to
        /// Persistencia. A price is active while TRUNC(SYSDATE) lies between DTINICIOVIGENCIA and
        /// DTFIMVIGENCIA, both ends included.
        /// </summary>
        public static string GetSelectPadrao()
        {
            // A PCPRECOPROM row with null CODCLI applies to every client, and one with null
            // CODPRACA to every CODPRACA; a set value limits it to that client or CODPRACA. A
            // client with null CODFILIALNF is paired with every PCFILIAL row, giving one row per
            // branch, each with its own CNPJ_FILIAL. Example: a price with CODCLI null and
            // CODPRACA 5 reaches every non-excluded client whose CODPRACA is 5, provided that
            // CODPRACA lies in the price's NUMREGIAO.
            string sql = "SELECT A.*                                                                                           \r\n" +
                                   "      , NULL IMPEDIMENTO                                                                              \r\n" +
                                   "   FROM (SELECT PCCLIENT.CODCLI                                                                       \r\n" +
                                   "              , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CPF                            \r\n" +
                                   "              , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL                           \r\n" +
                                   "              , PCCLIENT.CLIENTE                                                                      \r\n" +
                                   "              , TO_CHAR(PCPRODUT.CODAUXILIAR) CODBARRAEAN                                                      \r\n" +
                                   "              , PCPRODUT.CODFAB CODFABRICA                                                                     \r\n" +
                                   "              , PCFORNEC.FORNECEDOR NOMEFABRICANTE                                                               \r\n" +
                                   "              , PCPRECOPROM.ROWID OID \r\n" +
                                   "              , PCPRECOPROM.VLST                                                                      \r\n" +
                                   "              , PCPRECOPROM.CODPRECOPROM CODPROMOCAO                                                  \r\n" +
                                   "              , PCPRECOPROM.PRECOFIXO PRECOFINAL                                                      \r\n" +
                                   "              , PCPRECOPROM.PRECOFIXO PRECOMINIMO                                                      \r\n" +
                                   "              ,0 DESCONTOPROMOCIONAL                                                                   \r\n" +
                                   "              ,0 DESCONTOFINANCEIRO                                                                  \r\n" +
                                   "              ,0 DESCONTOBONIFICADO                                                                  \r\n" +
                                   "              ,0 DESCONTOADICIONAL                                                                   \r\n" +
                                   "              , TRUNC(PCPRECOPROM.DTULTALTER) DTULTIMAMODIFICACAO   \r\n" +
                                   "              , NULL RESTRICAOVENDA    \r\n" +
                                   "              , PCPRECOPROM.CODCONDICAOVENDA\r\n" +
                                   "           FROM PCCLIENT                                                                                \r\n" +
                                   "              , PCPRACA                                                                                 \r\n" +
                                   "              , PCFORNEC                                                                                \r\n" +
                                   "              , PCPRODUT                                                                                \r\n" +
                                   "              , PCPRECOPROM                                                                             \r\n" +
                                   "              , PCFILIAL                                                                                \r\n" +
                                   "          WHERE PCCLIENT.CODPRACA = PCPRACA.CODPRACA                                                    \r\n" +
                                   "            AND PCPRECOPROM.NUMREGIAO = PCPRACA.NUMREGIAO                                               \r\n" +
                                   "            AND PCPRECOPROM.CODPROD = PCPRODUT.CODPROD                                                  \r\n" +
                                   "            AND PCPRODUT.CODFORNEC = PCFORNEC.CODFORNEC                                                 \r\n" +
                                   "            AND TRUNC(SYSDATE) BETWEEN PCPRECOPROM.DTINICIOVIGENCIA AND PCPRECOPROM.DTFIMVIGENCIA       \r\n"+
                                   "            AND PCCLIENT.DTEXCLUSAO IS NULL                                                             \r\n" +
                                   "            AND NVL(PCPRECOPROM.CODCLI, PCCLIENT.CODCLI) = PCCLIENT.CODCLI                              \r\n" +
                                   "            AND NVL(PCPRECOPROM.CODPRACA, PCCLIENT.CODPRACA) = PCCLIENT.CODPRACA   \r\n" +
                                   "            AND PCFILIAL.CODIGO = NVL(PCCLIENT.CODFILIALNF, PCFILIAL.CODIGO)                         \r\n" +
                                   "            AND PCPRODUT.CODAUXILIAR IS NOT NULL                                              \r\n" +
                                   "            AND PCPRODUT.DTEXCLUSAO IS NULL \r\n" +           
                                   "            AND NVL(PCPRODUT.OBS,'X') <> 'PV'                                                                       \r\n" +
                                   "    ) A                                                                                            \r\n" +
                                   "     WHERE 1=1 ";
            // PRECOFINAL and PRECOMINIMO both take PRECOFIXO, all four discounts are 0, and
            // DTULTIMAMODIFICACAO is DTULTALTER truncated to the day; VLST is a separate column
            // here and is not added to PRECOFINAL.
            return sql;
        }
    }
}
