/*
 * Holds one branch's settings as plain auto-properties with no logic, validation or defaults
 * beyond the C# zero values, so whoever fills an instance decides every value and callers must
 * check them.
 */
namespace Integradora.Biblioteca.Dictionaries
{
    /// <summary>
    /// One branch's e-commerce setup, loaded from PCECOMMERCEFENREVAN and the branch parameters.
    /// </summary>
    public class Configurador
    {
        public decimal Codatividade { get; set; }
        public decimal Codpraca { get; set; }
        /// <summary>
        /// The CodCob_ entries are strings while the CodPlPag_ entries below with the same suffixes
        /// are decimals, so one payment term spans two types.
        /// </summary>
        public string CodCob_07dias { get; set; }
        public string CodCob_14dias { get; set; }
        public string CodCob_21dias { get; set; }
        public string CodCob_28dias { get; set; }
        public string CodCob_avista { get; set; }
        public string CodCob_cartao { get; set; }
        public string CodCob_troca { get; set; }
        public string CodCob_bonificacao { get; set; }
        public decimal CodPlPag_07dias { get; set; }
        public decimal CodPlPag_14dias { get; set; }
        public decimal CodPlPag_21dias { get; set; }
        public decimal CodPlPag_28dias { get; set; }
        public decimal CodPlPag_avista { get; set; }
        public decimal CodPlPag_cartao { get; set; }
        public decimal CodPlPag_troca { get; set; }
        public decimal CodPlPag_bonificacao { get; set; }
        public string CodFilial { get; set; }
        public string CodFilialPrinc { get; set; }
        public string CodcontabilCliente { get; set; }
        public decimal Codusur { get; set; }
        /// <summary>
        /// This is a string rather than a bool, so any test of it depends on the exact text stored.
        /// </summary>
        public string Homologacao { get; set; }
        public decimal Matricula { get; set; }
        public decimal NumDiasEstoque { get; set; }
        public decimal NumRegiao { get; set; }
        /// <summary>
        /// Table numbers cover six suffixes only; there is no troca or bonificacao entry, unlike
        /// the CodCob_ and CodPlPag_ groups.
        /// </summary>
        public decimal NumTabela_07Dias { get; set; }
        public decimal NumTabela_14Dias { get; set; }
        public decimal NumTabela_21Dias { get; set; }
        public decimal NumTabela_28Dis { get; set; }
        public decimal NumTabela_AVista { get; set; }
        public decimal NumTabela_Cartao { get; set; }
        public decimal PrcEstoque { get; set; }
        public string coddistribuicao { get; set; }
        /// <summary>
        /// Left unset, this and the other bool flags read as false.
        /// </summary>
        public bool Produto_por_distribuicao { get; set; }
        public string SenhaECommerce { get; set; }
        public string UsuarioECommerce { get; set; }
        /// <summary>
        /// These addresses are plain strings; nothing here checks that they parse as URIs.
        /// </summary>
        public string WSDLCliente { get; set; }
        public string WSDLEstoque { get; set; }
        public string WSDLLimite { get; set; }
        public string WSDLPosicao { get; set; }
        public string WSDLPreco { get; set; }
        public bool BonificacaoNoPedidoVenda { get; set; }
        public bool VendasPorEmbalagem { get; set; }
        public bool CGCcliexclusivo { get; set; }
    }
}
