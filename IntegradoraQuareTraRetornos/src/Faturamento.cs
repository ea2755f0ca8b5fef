/*
 * Reads order billing returns from Oracle into objects that serialize to XML as FATURAMENTO
 * elements, using one of two selects chosen by a flag. Listar builds a Persistencia on the
 * configured connection string. It then passes either the medicamento select with the caller's
 * condition unchanged, or the distribution select with that condition followed by a GROUP BY
 * clause. Each row's Usamedicamento column records which select produced it. Itens later reuses
 * that value together with Numped to load the row's FaturamentoItem list on first read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Integradora.BancoDados;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// One instance per result row. Most XmlElement names match the column aliases of the two
    /// selects, and each DataObjectField gives primary key, identity, nullability and length, in
    /// that order.
    /// </summary>
    [XmlType("FATURAMENTO")]
    public class Faturamento : OracleSelect
    {
        private string oid;
        private string usamedicamento;
        private string faturado;
        private string cnpjfilial;
        private string cnpjcpfcli;
        private string numpedcli;
        private string obs;
        private string descmotivonaoatend;
        private decimal numped;
        private decimal qtunidatend;
        private decimal qtunidnaoatend;
        private decimal qtitensatend;
        private decimal qtitensnaoatend;
        private DateTime data;
        private DateTime dtfaturamento;
        private DateTime dtentrega;
        private decimal numeronota;
        private decimal condvenda;
        private decimal codvendedor;
        private decimal codsupervisor;
        private string codcobranca;
        private decimal descontofinanceiro;
        private decimal descontocomercial;
        private decimal descontobonificado;
        private string codmotivonaoatend;
        private decimal totalpeso;
        private decimal totalvolume;
        private decimal codigoproduto;
        private string unidade;
        private string caixa;
        private decimal codauxiliar;
        private decimal precovenda;
        private decimal st;
        private decimal basest;
        private decimal valordesconto;
        private decimal valorliquido;
        private decimal codigopagamento;
        /// <summary>
        /// Null until Itens is first read or assigned; Itens treats null as not yet loaded.
        /// </summary>
        private List<FaturamentoItem> itens;

        /// <summary>
        /// Both selects alias a ROWID as OID, so this holds the Oracle row address of the PCPEDC
        /// row in the distribution select, or of the PCRETCOPERLOG row in the medicamento select.
        /// </summary>
        [XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        /// <summary>
        /// Set from a literal in the select: 'S' from GetSelectMedicamento and 'N' from
        /// GetSelectPadraoDistribuicao. Itens compares it with "S" to tell FaturamentoItem.Listar
        /// which kind of order it is loading.
        /// </summary>
        [XmlElement(ElementName = "USAMEDICAMENTO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 1)]
        public string Usamedicamento
        {
            get { return usamedicamento; }
            set { usamedicamento = value; }
        }

        /// <summary>
        /// Both selects compute it with DECODE(POSICAO, 'F', 'S', 'N'). An order in position F
        /// gives "S", and any other position, including a null one, gives "N".
        /// </summary>
        [XmlElement(ElementName = "FATURADO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 1)]
        public string Faturado
        {
            get { return faturado; }
            set { faturado = value; }
        }

        /// <summary>
        /// Only digits arrive here, since the select strips punctuation: "12.345.678/0001-90"
        /// becomes "12345678000190". Both selects alias this column CNPJFILIAL.
        /// </summary>
        [XmlElement(ElementName = "CNPJFILIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJFilial
        {
            get { return cnpjfilial; }
            set { cnpjfilial = value; }
        }

        /// <summary>
        /// Only the distribution select returns this, reduced to digits by REGEXP_REPLACE on
        /// PCCLIENT.CGCENT; the medicamento select has no such column.
        /// </summary>
        [XmlElement(ElementName = "CNPJCPFCLI", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CNPJCPFCLI
        {
            get { return cnpjcpfcli; }
            set { cnpjcpfcli = value; }
        }

        [XmlElement(ElementName = "NUMPEDCLI", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string Numpedcli
        {
            get { return numpedcli; }
            set { numpedcli = value; }
        }

        [XmlElement(ElementName = "OBS", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 200)]
        public string Obs
        {
            get { return obs; }
            set { obs = value; }
        }

        [XmlElement(ElementName = "DESCMOTIVONAOATEND", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 200)]
        public string Descmotivonaoatend
        {
            get { return descmotivonaoatend; }
            set { descmotivonaoatend = value; }
        }

        /// <summary>
        /// Itens builds its item filter from this value, so it must be set before Itens is first
        /// read: Numped 12345 gives the filter "NUMPED = 12345".
        /// </summary>
        [XmlElement(ElementName = "NUMPED", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Numped
        {
            get { return numped; }
            set { numped = value; }
        }

        /// <summary>
        /// In the distribution select this is SUM(PCPEDI.QT) over the item rows that share every
        /// GROUP BY value; in the medicamento select it is read as stored in PCRETCOPERLOG.
        /// </summary>
        [XmlElement(ElementName = "QTUNIDATEND", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Qtunidatend
        {
            get { return qtunidatend; }
            set { qtunidatend = value; }
        }

        /// <summary>
        /// Like Qtunidatend, but it sums PCPEDI.QTFALTA in the distribution select.
        /// </summary>
        [XmlElement(ElementName = "QTUNIDNAOATEND", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Qtunidnaoatend
        {
            get { return qtunidnaoatend; }
            set { qtunidnaoatend = value; }
        }

        [XmlElement(ElementName = "QTITENSATEND", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Qtitensatend
        {
            get { return qtitensatend; }
            set { qtitensatend = value; }
        }

        /// <summary>
        /// The distribution select derives it as PCPEDCTEMP.NUMITENS minus PCPEDC.NUMITENS: 10
        /// items in the PCPEDCTEMP row and 8 in the order give 2.
        /// </summary>
        [XmlElement(ElementName = "QTITENSNAOATEND", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Qtitensnaoatend
        {
            get { return qtitensnaoatend; }
            set { qtitensnaoatend = value; }
        }

        [XmlElement(ElementName = "DATA", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public DateTime Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Filled from PCPEDC.DTFAT in the distribution select; the medicamento select returns no
        /// DTFATURAMENTO column.
        /// </summary>
        [XmlElement(ElementName = "DTFATURAMENTO", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public DateTime DTFaturamento
        {
            get { return dtfaturamento; }
            set { dtfaturamento = value; }
        }
        
        /// <summary>
        /// Only the distribution select returns DTENTREGA.
        /// </summary>
        [XmlElement(ElementName = "DTENTREGA", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public DateTime DTEntrega
        {
            get { return dtentrega; }
            set { dtentrega = value; }
        }

        /// <summary>
        /// The XML element is NUMNOTA, the same name the distribution select returns unaliased,
        /// while the property is called NumeroNota.
        /// </summary>
        [XmlElement(ElementName = "NUMNOTA", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal NumeroNota
        {
            get { return numeronota; }
            set { numeronota = value; }
        }

        [XmlElement(ElementName = "CONDVENDA", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal CondVenda
        {
            get { return condvenda; }
            set { condvenda = value; }
        }

        /// <summary>
        /// Aliased from PCPEDC.CODUSUR in the distribution select.
        /// </summary>
        [XmlElement(ElementName = "CODVENDEDOR", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal CodVendedor
        {
            get { return codvendedor; }
            set { codvendedor = value; }
        }

        [XmlElement(ElementName = "CODSUPERVISOR", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal CodSupervisor
        {
            get { return codsupervisor; }
            set { codsupervisor = value; }
        }

        [XmlElement(ElementName = "CODCOBRANCA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CodCobranca
        {
            get { return codcobranca; }
            set { codcobranca = value; }
        }

        [XmlElement(ElementName = "DESCONTOFINANCEIRO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 6)]
        public decimal DesontoFinanceiro
        {
            get { return descontofinanceiro; }
            set { descontofinanceiro = value; }
        }

        [XmlElement(ElementName = "DESCONTOCOMERCIAL", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 6)]
        public decimal DescontoComercial
        {
            get { return descontocomercial; }
            set { descontocomercial = value; }
        }

        /// <summary>
        /// The element name DESCONTOBONIFICACAO matches the alias given to PCPEDI.VLBONIFIC, while
        /// the property is called DescontoBonificado.
        /// </summary>
        [XmlElement(ElementName = "DESCONTOBONIFICACAO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal DescontoBonificado
        {
            get { return descontobonificado; }
            set { descontobonificado = value; }
        }

        /// <summary>
        /// Comes from PCCORTEI.MOTIVO through an outer join, so it is null for an order item that
        /// has no matching PCCORTEI row.
        /// </summary>
        [XmlElement(ElementName = "CODMOTIVONAOATEND", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CodMotivoNaoAtend
        {
            get { return codmotivonaoatend; }
            set { codmotivonaoatend = value; }
        }

        [XmlElement(ElementName = "TOTALPESO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 6)]
        public decimal TotalPeso
        {
            get { return totalpeso; }
            set { totalpeso = value; }
        }

        [XmlElement(ElementName = "TOTALVOLUME", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 6)]
        public decimal TotalVolume
        {
            get { return totalvolume; }
            set { totalvolume = value; }
        }

        [XmlElement(ElementName = "CODIGOPRODUTO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public decimal CodigoProduto
        {
            get { return codigoproduto; }
            set { codigoproduto = value; }
        }

        /// <summary>
        /// Holds PCPRODUT.UNIDADE only when the order item's CODAUXILIAR equals the product's
        /// CODAUXILIAR. Otherwise the CASE yields '', which Oracle treats as NULL.
        /// </summary>
        [XmlElement(ElementName = "UNIDADE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Unidade
        {
            get { return unidade; }
            set { unidade = value; }
        }

        /// <summary>
        /// Same rule as Unidade, except that it compares against PCPRODUT.CODAUXILIAR2 and yields
        /// UNIDADEMASTER.
        /// </summary>
        [XmlElement(ElementName = "CAIXA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Caixa
        {
            get { return caixa; }
            set { caixa = value; }
        }

        [XmlElement(ElementName = "CODAUXILIAR", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public decimal CodAuxiliar
        {
            get { return codauxiliar; }
            set { codauxiliar = value; }
        }
        
        /// <summary>
        /// TRUNC(PVENDA, 2) cuts rather than rounds: 12.349 becomes 12.34.
        /// </summary>
        [XmlElement(ElementName = "PRECOVENDA", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 6)]
        public decimal PrecoVenda
        {
            get { return precovenda; }
            set { precovenda = value; }
        }

        /// <summary>
        /// Marked not nullable. The distribution select guarantees a value through NVL(PCPEDI.ST,
        /// 0), while the medicamento select returns VALORST and no ST column.
        /// </summary>
        [XmlElement(ElementName = "ST", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal St
        {
            get { return st; }
            set { st = value; }
        }

        [XmlElement(ElementName = "BASEST", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Basest
        {
            get { return basest; }
            set { basest = value; }
        }

        [XmlElement(ElementName = "VALORDESCONTO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Valordesconto
        {
            get { return valordesconto; }
            set { valordesconto = value; }
        }

        /// <summary>
        /// TRUNC(PCPEDC.VLATEND, 2) in the distribution select; read as stored from PCRETCOPERLOG
        /// in the medicamento select.
        /// </summary>
        [XmlElement(ElementName = "VALORLIQUIDO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Valorliquido
        {
            get { return valorliquido; }
            set { valorliquido = value; }
        }

        /// <summary>
        /// Both selects alias PCPEDC.CODPLPAG as CODIGOPAGAMENTO.
        /// </summary>
        [XmlElement(ElementName = "CODIGOPAGAMENTO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal CodigoPagamento
        {
            get { return codigopagamento; }
            set { codigopagamento = value; }
        }
        
        /// <summary>
        /// Loads on first read and caches the list; assigning null makes the next read query again.
        /// The filter uses Numped and Usamedicamento as they are at that moment, so a read before
        /// they are populated loads and caches the items for order 0.
        /// </summary>
        public List<FaturamentoItem> Itens
        {
            get
            {
                if (itens == null)
                {
                    itens = FaturamentoItem.Listar("NUMPED = " + numped.ToString(), Usamedicamento == "S");
                }

                return itens;
            }
            set { itens = value; }
        }
        
        /// <summary>
        /// A public parameterless constructor is required by XmlSerializer to create instances when
        /// deserializing.
        /// </summary>
        public Faturamento() 
        {
        }

        /// <summary>
        /// Opens a new Persistencia for each call. The where text is a condition, not a whole
        /// clause. When UsaMedicamento is false, GROUP BY is appended to it, so it must be a plain
        /// predicate that a GROUP BY can follow, such as "PCPEDC.NUMPED = 5".
        /// </summary>
        public static List<Faturamento> Listar(string where, bool UsaMedicamento)
        {
            Persistencia persist = new Persistencia(OracleObjeto.GetStringConnection());

            if (UsaMedicamento)
            {
                // The medicamento select has no aggregate, so the condition goes through without a
                // GROUP BY.
                return persist.Listar<Faturamento>(GetSelectMedicamento(), where);
            }
            else
            {
                where += @" GROUP BY
                PCFILIAL.CGC,
                PCPEDC.CODFILIAL, 
                PCCLIENT.CGCENT, 
                PCPEDC.ROWID,
                PCPEDC.NUMPEDCLI,
                PCPEDC.NUMPED,
                PCPEDC.DATA,
                PCPEDC.DTFAT,
                PCPEDC.DTENTREGA, 
                PCPEDC.NUMNOTA,
                PCPEDC.POSICAO,
                PCPEDC.OBS,
                PCPEDC.CONDVENDA, 
                PCPEDC.CODUSUR, 
                PCPEDC.CODSUPERVISOR, 
                PCPEDC.CODCOB, 
                PCPEDC.CODPLPAG,
                PCPEDC.VLATEND,
                PCPEDC.VLDESCONTO,
                PCPEDI.VLDESCFIN,
                PCPEDI.VLDESCCOM, 
                PCPEDI.VLBONIFIC, 
                PCCORTEI.MOTIVO,
                PCPEDC.TOTPESO, 
                PCPEDC.TOTVOLUME, 
                PCPEDC.NUMITENS,
                (PCPEDCTEMP.NUMITENS - PCPEDC.NUMITENS),
                PCPEDI.CODPROD, 
                PCPEDI.CODAUXILIAR,    
                CASE WHEN PCPRODUT.CODAUXILIAR = PCPEDI.CODAUXILIAR THEN 
                  PCPRODUT.UNIDADE
                ELSE 
                  '' END,
                CASE WHEN PCPRODUT.CODAUXILIAR2 = PCPEDI.CODAUXILIAR THEN 
                  PCPRODUT.UNIDADEMASTER
                ELSE 
                  '' END,       
                PCPEDI.QT, 
                PCPEDI.QTFALTA, 
                PCPEDI.PVENDA,
                PCPEDI.ST ";
                
                // The GROUP BY appended above lists every non-aggregated expression of
                // GetSelectPadraoDistribuicao, including both CASE expressions written
                // identically, because QTUNIDATEND and QTUNIDNAOATEND are SUMs. A column added to
                // that select without being added to the GROUP BY makes Oracle reject the query.
                return persist.Listar<Faturamento>(GetSelectPadraoDistribuicao(), where);
            }
        }

        public static List<Faturamento> Listar(bool UsaMedicamento)
        {
            // 1=1 is always true, so every row the select's own joins allow is returned; in the
            // distribution case the condition becomes "1=1 GROUP BY ...".
            return Listar("1=1", UsaMedicamento);
        }

        public static bool Existe(string where)
        {
            // Unlike Listar, this passes only the condition to Persistencia, with neither of this
            // class's selects and no GROUP BY.
            Persistencia persist = new Persistencia(OracleObjeto.GetStringConnection());
            return persist.Existe<Faturamento>(where);
        }

        public static string GetSelectPadraoDistribuicao() 
        {
            // Joins order header, branch, customer, order items, product, the PCPEDCTEMP row with
            // the same NUMPEDCLI and, by outer join (+), PCCORTEI on order and product. The branch
            // is CODFILIALNF when set, else CODFILIAL. Only orders with a NUMPEDCLI and a
            // PCPEDCTEMP row whose INTEGRADORA is 9 appear. With the GROUP BY from Listar, item
            // rows of one order that share product, auxiliary code, price and the other grouped
            // values are summed into one row, and header values repeat on each row.
            string select =
                @" SELECT 'N' USAMEDICAMENTO,
                REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJFILIAL,
                PCPEDC.CODFILIAL, 
                REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJCPFCLI, 
                PCPEDC.ROWID OID,
                PCPEDC.NUMPEDCLI,
                PCPEDC.NUMPED,
                PCPEDC.DATA,
                PCPEDC.DTFAT DTFATURAMENTO, 
                PCPEDC.DTENTREGA, 
                PCPEDC.NUMNOTA,
                DECODE(PCPEDC.POSICAO, 'F', 'S', 'N') FATURADO,
                PCPEDC.OBS,
                PCPEDC.CONDVENDA, 
                PCPEDC.CODUSUR CODVENDEDOR, 
                PCPEDC.CODSUPERVISOR, 
                PCPEDC.CODCOB CODCOBRANCA,  
                PCPEDC.CODPLPAG CODIGOPAGAMENTO,
                TRUNC(PCPEDC.VLATEND,2) VALORLIQUIDO,
                PCPEDC.VLDESCONTO VALORDESCONTO,
                PCPEDI.VLDESCFIN DESCONTOFINANCEIRO,
                PCPEDI.VLDESCCOM DESCONTOCOMERCIAL, 
                PCPEDI.VLBONIFIC DESCONTOBONIFICACAO, 
                PCCORTEI.MOTIVO CODMOTIVONAOATEND,
                PCPEDC.TOTPESO TOTALPESO, 
                PCPEDC.TOTVOLUME TOTALVOLUME, 
                PCPEDC.NUMITENS QTITENSATEND,
                (PCPEDCTEMP.NUMITENS - PCPEDC.NUMITENS) QTITENSNAOATEND, 
	            PCPEDI.CODPROD CODIGOPRODUTO, 
                PCPEDI.CODAUXILIAR,
                CASE WHEN PCPRODUT.CODAUXILIAR = PCPEDI.CODAUXILIAR THEN 
                  PCPRODUT.UNIDADE
                ELSE 
                  '' END AS UNIDADE,
                CASE WHEN PCPRODUT.CODAUXILIAR2 = PCPEDI.CODAUXILIAR THEN 
                  PCPRODUT.UNIDADEMASTER
                ELSE 
                  '' END AS CAIXA,    
                SUM(PCPEDI.QT) QTUNIDATEND, 
                SUM(PCPEDI.QTFALTA) QTUNIDNAOATEND, 
                TRUNC(PCPEDI.PVENDA,2) PRECOVENDA,
                NVL(PCPEDI.ST,0) ST    
    
                FROM PCPEDC
                   , PCFILIAL
                   , PCCLIENT 
                   , PCPEDI 
                   , PCPRODUT
                   , PCPEDCTEMP
                   , PCCORTEI
               WHERE NVL(PCPEDC.CODFILIALNF, PCPEDC.CODFILIAL) = PCFILIAL.CODIGO 
                 AND PCPEDC.NUMPEDCLI IS NOT NULL
                 AND PCPEDC.NUMPED = PCPEDI.NUMPED
                 AND PCCLIENT.CODCLI = PCPEDC.CODCLI
                 AND PCPEDI.CODPROD = PCPRODUT.CODPROD
                 AND PCPEDCTEMP.NUMPEDCLI = PCPEDC.NUMPEDCLI
                 AND PCCORTEI.NUMPED(+) = PCPEDC.NUMPED 
                 AND PCCORTEI.CODPROD(+) = PCPEDI.CODPROD
                 AND PCPEDCTEMP.INTEGRADORA = 9";
            return select;
        }
        
        public static string GetSelectMedicamento()
        {
            // Reads return rows from PCRETCOPERLOG, matched to PCPEDCOPERLOG on INTEGRADORA,
            // CGCCLI, NUMPEDVAN and DTINCLUSAO, and to PCPEDC on NUMPED for DATA, POSICAO, OBS and
            // CODPLPAG. PCCLIENT is joined by CODCLI but supplies no column.
            string select =
                @"SELECT 'S' USAMEDICAMENTO
                                   , PCRETCOPERLOG.NUMQUEBRA
                                   , PCRETCOPERLOG.NUMPED
                                   , PCPEDC.NUMPEDCLI
                                   , PCRETCOPERLOG.ROWID OID
                                   , REGEXP_REPLACE(PCRETCOPERLOG.CGCFILIAL, '[^0-9]', '') CNPJFILIAL
                                   , PCRETCOPERLOG.SITATEND
                                   , PCRETCOPERLOG.QTUNIDATEND
                                   , PCRETCOPERLOG.QTUNIDNAOATEND
                                   , PCRETCOPERLOG.QTITENSATEND
                                   , PCRETCOPERLOG.QTITENSNAOATEND
                                   , PCRETCOPERLOG.PRAZOMEDIO
                                   , PCRETCOPERLOG.CODMOTIVONAOATEND
                                   , PCRETCOPERLOG.DESCMOTIVONAOATEND
                                   , PCRETCOPERLOG.VALORLIQUIDO
                                   , PCRETCOPERLOG.VALORDESCONTO
                                   , PCRETCOPERLOG.BASEST
                                   , PCRETCOPERLOG.VALORST
                                   , PCPEDC.DATA
                                   , DECODE(PCPEDC.POSICAO, 'F', 'S', 'N') FATURADO
                                   , PCPEDC.OBS
                                   , PCPEDC.CODPLPAG CODIGOPAGAMENTO
                                FROM PCRETCOPERLOG
                                   , PCPEDCOPERLOG
                                   , PCPEDC
                                   , PCCLIENT
                               WHERE (PCPEDCOPERLOG.INTEGRADORA = PCRETCOPERLOG.INTEGRADORA)
                                 AND (PCPEDCOPERLOG.CGCCLI      = PCRETCOPERLOG.CGCCLI)
                                 AND (PCPEDCOPERLOG.NUMPEDVAN   = PCRETCOPERLOG.NUMPEDVAN)
                                 AND (PCRETCOPERLOG.NUMPED      = PCPEDC.NUMPED)
                                 AND (PCPEDCOPERLOG.DTINCLUSAO  = PCRETCOPERLOG.DTINCLUSAO)
                                 AND (PCCLIENT.CODCLI = PCPEDC.CODCLI)";
            return select;
        }
    }
}
