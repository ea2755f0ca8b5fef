/*
 * Reads order headers from the Oracle sales tables into ListaPedido objects, limited to
 * non-cancelled orders that also have a matching row in PCPEDCTEMP with INTEGRADORA equal to 9.
 * GetSelect holds the fixed query text. Listar builds a Persistencia from OracleObjeto's
 * connection string and hands it that text together with a caller-supplied WHERE condition, while
 * Existe hands over only the condition. The column aliases in the query match the XmlElement names
 * on the properties. No state is kept between calls, because each static method creates its own
 * Persistencia.
 */
using Integradora.BancoDados;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using static Integradora.QuareTra.enumerador;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// Derives from OracleSelect, and each instance is one order row as produced by GetSelect. Its
    /// properties are plain get/set with no validation, so any value the mapping assigns is stored
    /// unchanged.
    /// </summary>
    public class ListaPedido : OracleSelect
    {
        /// <summary>
        /// Backing fields, one per property. Codes and order numbers that arrive as text are
        /// strings, and amounts and numeric codes are decimal, so numpedido holds the TO_CHAR text
        /// of PCPEDC.NUMPED rather than a number.
        /// </summary>
        private string codfilial;
        private string cnpjfilial;
        private string numpedido;
        private string numpedcli;
        private string cnpj_cliente;
        private decimal condvenda;
        private decimal codvendedor;
        private decimal codsupervisor;
        private decimal codcliente;
        private string cliente;
        private decimal totalpeso;
        private decimal totalvolume;
        private decimal valortotal;
        private decimal valorfrete;
        private decimal valordesconto;
        private DateTime dtemissao;
        private DateTime dtentrega;
        private string observacao;
        private string codcobranca;
        private decimal codplanopagamento;

        /// <summary>
        /// ElementName ties the property to a column alias in GetSelect. The DataObjectField
        /// arguments read as primary key false, identity false, nullable true, then a length, which
        /// is 2 here.
        /// </summary>
        [XmlElementAttribute(ElementName = "CODFILIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 2)]
        public string Codfilial
        {
            get { return codfilial; }
            set { codfilial = value; }
        }
        /// <summary>
        /// Holds the branch CGC with every non-digit character removed by the query, so
        /// '12.345/6-7' arrives as '1234567'. The declared length is 20.
        /// </summary>
        [XmlElementAttribute(ElementName = "CNPJFILIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJFilial
        {
            get { return cnpjfilial; }
            set { cnpjfilial = value; }
        }
        [XmlElementAttribute(ElementName = "NUMPEDIDO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string Numpedido
        {
            get { return numpedido; }
            set { numpedido = value; }
        }
        [XmlElementAttribute(ElementName = "NUMPEDCLI", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string Numpedcli
        {
            get { return numpedcli; }
            set { numpedcli = value; }
        }
        /// <summary>
        /// Like CNPJFilial, this is the client's CGCENT reduced to digits only by REGEXP_REPLACE in
        /// the query.
        /// </summary>
        [XmlElementAttribute(ElementName = "CNPJ_CLIENTE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CNPJ_CLIENTE
        {
            get { return cnpj_cliente; }
            set { cnpj_cliente = value; }
        }
        [XmlElementAttribute(ElementName = "CONDVENDA", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Condvenda
        {
            get { return condvenda; }
            set { condvenda = value; }
        }
        [XmlElementAttribute(ElementName = "CODVENDEDOR", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Codvendedor
        {
            get { return codvendedor; }
            set { codvendedor = value; }
        }
        [XmlElementAttribute(ElementName = "CODSUPERVISOR", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Codsupervisor
        {
            get { return codsupervisor; }
            set { codsupervisor = value; }
        }
        [XmlElementAttribute(ElementName = "CODCLIENTE", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Codcliente
        {
            get { return codcliente; }
            set { codcliente = value; }
        }
        [XmlElementAttribute(ElementName = "CLIENTE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Cliente
        {                     
            get { return cliente; }                                                      
            set { cliente = value; }                                                          
        }
        /// <summary>
        /// Weight and volume come through NVL(...,0), so a null in the table reaches this property
        /// as 0.
        /// </summary>
        [XmlElementAttribute(ElementName = "TOTALPESO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Totalpeso
        {                     
            get { return totalpeso; }                                                      
            set { totalpeso = value; }                                                          
        }
        [XmlElementAttribute(ElementName = "TOTALVOLUME", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Totalvolume
        {                     
            get { return totalvolume; }                                                      
            set { totalvolume = value; }                                                          
        }
        /// <summary>
        /// Filled from VLATEND, with null read as 0 and then truncated, not rounded, to two
        /// decimals, so 10.999 becomes 10.99.
        /// </summary>
        [XmlElementAttribute(ElementName = "VALORTOTAL", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Valortotal
        {                     
            get { return valortotal; }                                                      
            set { valortotal = value; }                                                          
        }
        /// <summary>
        /// VLFRETE is selected without NVL, unlike the other amounts, so the column value can be
        /// null.
        /// </summary>
        [XmlElementAttribute(ElementName = "VALORFRETE", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Valorfrete
        {                     
            get { return valorfrete; }                                                      
            set { valorfrete = value; }                                                          
        }
        [XmlElementAttribute(ElementName = "VALORDESCONTO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Valordesconto
        {                     
            get { return valordesconto; }                                                      
            set { valordesconto = value; }                                                          
        }
        /// <summary>
        /// Both DTEMISSAO and the unaliased DATA column in the query come from PCPEDC.DATA. Only
        /// DTEMISSAO matches this property's element name.
        /// </summary>
        [XmlElementAttribute(ElementName = "DTEMISSAO", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public DateTime Dtemissao
        {                     
            get { return dtemissao; }                                                      
            set { dtemissao = value; }                                                          
        }
        [XmlElementAttribute(ElementName = "DTENTREGA", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public DateTime Dtentrega
        {                     
            get { return dtentrega; }                                                      
            set { dtentrega = value; }                                                          
        }
        [XmlElementAttribute(ElementName = "OBSERVACAO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Observacao
        {                     
            get { return observacao; }                                                      
            set { observacao = value; }                                                          
        }
        [XmlElementAttribute(ElementName = "CODCOBRANCA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 4)]
        public string CodCobranca
        {                     
            get { return codcobranca; }                                                      
            set { codcobranca = value; }                                                          
        }
        [XmlElementAttribute(ElementName = "CODPLANOPAGAMENTO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal Codplanopagamento
        {                     
            get { return codplanopagamento; }                                                      
            set { codplanopagamento = value; }                                                          
        }

        /// <summary>
        /// The parameterless constructor leaves every field at its default, so the decimals are 0,
        /// the strings are null and the dates are DateTime.MinValue until the mapping sets them.
        /// </summary>
        public ListaPedido() { }

        /// <summary>
        /// The where argument is a raw SQL condition string passed alongside GetSelect's text.
        /// Callers write it with the query's table-qualified names, such as PCPEDC.NUMPED, and it
        /// is not escaped here.
        /// </summary>
        public static List<ListaPedido> Listar(String where)
        {
            Persistencia objPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return objPersistencia.Listar<ListaPedido>(GetSelect(), where);
        }

        /// <summary>
        /// '1=1' is true for every row, so this overload applies no extra filter and returns every
        /// order the base query yields.
        /// </summary>
        public static List<ListaPedido> Listar()
        {
            return Listar("1=1");
        }

        /// <summary>
        /// Unlike Listar, only the condition is handed to Persistencia.Existe, not GetSelect's
        /// query text.
        /// </summary>
        public static bool Existe(string where)
        {
            Persistencia objPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return objPersistencia.Existe<ListaPedido>(@where);
        }

        public static string GetSelect()
        {
            // CODFILIAL is the branch used to join PCFILIAL. NVL picks CODFILIALNF when it is set
            // and falls back to CODFILIAL otherwise, so a row with CODFILIALNF null and CODFILIAL
            // '1' reports branch '1'. The join list is comma-style, with every link in WHERE. An
            // order appears only if it has a client row, a branch row, a PCPEDCTEMP row with
            // INTEGRADORA = 9 and no DTCANCEL. An order with several matching PCPEDCTEMP rows
            // would come back once per row.
            string str = @"SELECT NVL(PCPEDC.CODFILIALNF, PCPEDC.CODFILIAL) CODFILIAL
                                   , PCPEDC.NUMPEDCLI NUMPEDCLI
                                   , TO_CHAR(PCPEDC.NUMPED) NUMPEDIDO
                                   , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJFILIAL --CNPJ/CPF DA FILIAL, SEM FORMATAçãO                           
                                   , PCPEDC.CODCLI CODCLIENTE
                                   , PCPEDC.CONDVENDA
                                   , PCPEDC.CODUSUR CODVENDEDOR
                                   , PCPEDC.CODSUPERVISOR
                                   , PCPEDC.DATA
                                   , NVL(PCPEDC.TOTPESO,0) TOTALPESO
                                   , NVL(PCPEDC.TOTVOLUME,0)  TOTALVOLUME
                                   , PCCLIENT.CLIENTE
                                   , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CLIENTE
                                   , PCPEDC.VLFRETE VALORFRETE
                                   , trunc(NVL(PCPEDC.VLATEND,0),2) VALORTOTAL
                                   , NVL(PCPEDC.VLDESCONTO,0) VALORDESCONTO
                                   , PCPEDC.DATA DTEMISSAO
                                   , PCPEDC.DTENTREGA
                                   , PCPEDC.OBS OBSERVACAO
                                   , PCPEDC.CODCOB CODCOBRANCA
                                   , PCPEDC.CODPLPAG CODPLANOPAGAMENTO
                                FROM PCPEDC 
                                   , PCFILIAL
                                   , PCCLIENT
                                   , PCPEDCTEMP
                               WHERE PCPEDC.CODCLI = PCCLIENT.CODCLI 
                                 AND PCPEDC.NUMPED = PCPEDCTEMP.NUMPED
                                 AND NVL(PCPEDC.CODFILIALNF, PCPEDC.CODFILIAL) = PCFILIAL.CODIGO
                                 AND PCPEDC.DTCANCEL IS NULL
                                 AND PCPEDCTEMP.INTEGRADORA = 9
                             ";
            // The text is returned as is. Further filtering comes only from the condition that
            // Listar passes beside it.
            return str;
        }
    }
}
