/*
 * Reads non-cancelled order headers from PCPEDC, joined to the branch and client tables, into
 * Pedido objects that also carry a Cliente, a list of ItemPedido and a list of ParcelaPedido.
 * Listar and Existe follow the same pattern as in ListaPedido: each call builds its own
 * Persistencia from OracleObjeto's connection string and passes a raw SQL condition. Unlike
 * ListaPedido's query, this one has no PCPEDCTEMP join, so it covers every non-cancelled order,
 * and it does not truncate VLATEND.
 */
using Integradora.BancoDados;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using static Integradora.QuareTra.enumerador;

namespace Integradora.QuareTra.Retornos
{
    public class Pedido : OracleSelect
    {
        private string codfilial;
        private string cnpjfilial;
        /// <summary>
        /// Order number and the sales, seller and supervisor codes are long here, whereas
        /// ListaPedido keeps them as string or decimal.
        /// </summary>
        private long numpedido;
        private long condvenda;
        private long codvendedor;
        private long codsupervisor;
        /// <summary>
        /// The query returns only the CLIENTE name column for this object, and this class sets
        /// nothing else on it.
        /// </summary>
        private Cliente cliente;
        private decimal totalpeso;
        private decimal totalvolume;
        private decimal valortotal;
        private decimal valorfrete;
        private decimal valordesconto;
        private DateTime dtemissao;
        private DateTime dtentrega;
        /// <summary>
        /// Items and instalments are not read by GetSelect, so they stay as the empty lists the
        /// constructor creates unless other code fills them.
        /// </summary>
        private List<ItemPedido> itens;
        private List<ParcelaPedido> parcelas;
        private string observacao;
        private string codcobranca;
        private decimal codplanopagamento;

        public string Codfilial
        {
            get { return codfilial; }
            set { codfilial = value; }
        }
        public string CNPJFilial
        {
            get { return cnpjfilial; }
            set { cnpjfilial = value; }
        }
        public long Numpedido
        {
            get { return numpedido; }
            set { numpedido = value; }
        }
        public long Condvenda
        {
            get { return condvenda; }
            set { condvenda = value; }
        }
        public long Codvendedor
        {
            get { return codvendedor; }
            set { codvendedor = value; }
        }
        public long Codsupervisor
        {
            get { return codsupervisor; }
            set { codsupervisor = value; }
        }
        public Cliente Cliente
        {
            get { return cliente; }
            set { cliente = value; }
        }
        public decimal Totalpeso
        {
            get { return totalpeso; }
            set { totalpeso = value; }
        }
        public decimal Totalvolume
        {
            get { return totalvolume; }
            set { totalvolume = value; }
        }
        public decimal Valortotal
        {
            get { return valortotal; }
            set { valortotal = value; }
        }
        public decimal Valorfrete
        {
            get { return valorfrete; }
            set { valorfrete = value; }
        }
        public decimal Valordesconto
        {
            get { return valordesconto; }
            set { valordesconto = value; }
        }
        public DateTime Dtemissao
        {
            get { return dtemissao; }
            set { dtemissao = value; }
        }
        public DateTime Dtentrega
        {
            get { return dtentrega; }
            set { dtentrega = value; }
        }
        public List<ItemPedido> Itens
        {
            get { return itens; }
            set { itens = value; }
        }
        public List<ParcelaPedido> Parcelas 
        {
            get { return parcelas; }
            set { parcelas = value; }
        }
        public string Observacao
        {                     
            get { return observacao; }                                                      
            set { observacao = value; }                                                          
        }
        public string CodCobranca
        {                     
            get { return codcobranca; }                                                      
            set { codcobranca = value; }                                                          
        }
        public decimal Codplanopagamento
        {                     
            get { return codplanopagamento; }                                                      
            set { codplanopagamento = value; }                                                          
        }

        /// <summary>
        /// Creating the lists and the Cliente up front means that Itens, Parcelas and Cliente are
        /// not null on a new instance, so callers can add to them directly.
        /// </summary>
        public Pedido()
        {
            this.Itens = new List<ItemPedido>();
            this.Parcelas = new List<ParcelaPedido>();
            this.Cliente = new Cliente();
        }

        /// <summary>
        /// The where argument is a raw SQL condition sent with GetSelect's text, written against
        /// the table-qualified names used in the query.
        /// </summary>
        public static List<Pedido> Listar(String where)
        {
            Persistencia objPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return objPersistencia.Listar<Pedido>(GetSelect(), where);
        }

        /// <summary>
        /// '1=1' holds for every row, so this returns every non-cancelled order that has both a
        /// branch row and a client row.
        /// </summary>
        public static List<Pedido> Listar()
        {
            return Listar("1=1");
        }

        /// <summary>
        /// Only the condition reaches Persistencia.Existe. GetSelect's text is not passed.
        /// </summary>
        public static bool Existe(string where)
        {
            Persistencia objPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return objPersistencia.Existe<Pedido>(@where);
        }

        public static string GetSelect()
        {
            // The branch is resolved as NVL(CODFILIALNF, CODFILIAL), so the alternate branch code
            // wins when present. VALORTOTAL keeps VLATEND's full precision, with only null
            // replaced by 0. Orders with a DTCANCEL value are excluded.
            string str = @"SELECT NVL(PCPEDC.CODFILIALNF, PCPEDC.CODFILIAL) CODFILIAL
                                   , PCPEDC.NUMPED NUMPEDIDO
                                   , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL --CNPJ/CPF DA FILIAL, SEM FORMATAçãO                           
                                   , PCPEDC.CONDVENDA
                                   , PCPEDC.CODUSUR CODVENDEDOR
                                   , PCPEDC.CODSUPERVISOR
                                   , PCPEDC.DATA
                                   , NVL(PCPEDC.TOTPESO,0) TOTALPESO
                                   , NVL(PCPEDC.TOTVOLUME,0)  TOTALVOLUME
                                   , PCCLIENT.CLIENTE
                                   , PCPEDC.VLFRETE VALORFRETE
                                   , NVL(PCPEDC.VLATEND,0) VALORTOTAL
                                   , NVL(PCPEDC.VLDESCONTO,0) VALORDESCONTO
                                   , PCPEDC.DATA DTEMISSAO
                                   , PCPEDC.DTENTREGA
                                   , PCPEDC.OBS OBSERVACAO
                                   , PCPEDC.CODCOB CODCOBRANCA
                                   , PCPEDC.CODPLPAG CODPLANOPAGAMENTO
                                FROM PCPEDC 
                                   , PCFILIAL
                                   , PCCLIENT
                               WHERE PCPEDC.DTCANCEL IS NULL
                                 AND NVL(PCPEDC.CODFILIALNF, PCPEDC.CODFILIAL) = PCFILIAL.CODIGO
                                 AND PCPEDC.CODCLI = PCCLIENT.CODCLI
                             ";
            return str;
        }
    }
}
