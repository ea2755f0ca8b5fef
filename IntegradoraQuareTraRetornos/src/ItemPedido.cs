using Integradora.BancoDados;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// One order item. As part of Pedido it carries the item sent to InserirPedido; as a query it
    /// reads the staged items (PCPEDITEMP) of a staged order header (PCPEDCTEMP), so a filter can
    /// name PCPEDCTEMP columns, for example PCPEDCTEMP.NUMPED.
    /// </summary>
    [XmlType("ITEMPEDIDO")]
    public class ItemPedido : OracleSelect
    {
        private long codproduto;
        private long codauxiliar;
        private decimal quantidade;
        private decimal? codpromocao;
        private decimal percentualdesconto;
        private decimal precovenda;
        private decimal precotabela;
        private string observacao_pc;

        public long Codproduto
        {
            get { return codproduto; }
            set { codproduto = value; }
        }

        [XmlElement(ElementName = "CODAUXILIAR", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public long Codauxiliar
        {
            get { return codauxiliar; }
            set { codauxiliar = value; }
        }

        public decimal Quantidade
        {
            get { return quantidade; }
            set { quantidade = value; }
        }

        public decimal? Codpromocao
        {
            get { return codpromocao; }
            set { codpromocao = value; }
        }

        public decimal Percentualdesconto
        {
            get { return percentualdesconto; }
            set { percentualdesconto = value; }
        }

        public decimal Precovenda
        {
            get { return precovenda; }
            set { precovenda = value; }
        }

        public decimal Precotabela
        {
            get { return precotabela; }
            set { precotabela = value; }
        }

        /// <summary>
        /// The message the ERP import left on the staged item; empty when it left none.
        /// </summary>
        [XmlElement(ElementName = "OBSERVACAO_PC", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 4000)]
        public string Observacao_pc
        {
            get { return observacao_pc; }
            set { observacao_pc = value; }
        }

        public ItemPedido()
        {
        }

        public static List<ItemPedido> Listar(String where)
        {
            Persistencia objPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return objPersistencia.Listar<ItemPedido>(GetSelect(), where);
        }

        public static string GetSelect()
        {
            // Items belong to the header with the same web order number and integration code.
            string select = @"SELECT PCPEDITEMP.CODAUXILIAR
                                   , PCPEDITEMP.OBSERVACAO_PC
                                FROM PCPEDITEMP
                                   , PCPEDCTEMP
                               WHERE PCPEDITEMP.NUMPEDWEB = PCPEDCTEMP.NUMPEDWEB
                                 AND PCPEDITEMP.INTEGRADORA = PCPEDCTEMP.INTEGRADORA";

            return select;
        }
    }
}
