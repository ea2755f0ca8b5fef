/*
 * Builds the runtime configuration list from the stored integration settings and writes log
 * entries under this class's name. Each settings row returned by PCEcommercefenrevan.Listar
 * becomes one Configurador, filled field by field. Three flags are then added from the parameter
 * row of that row's branch. When no settings rows exist, callers get null rather than an empty
 * list, and a log entry records why.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Integradora.Biblioteca.Dictionaries;
using Integradora.Galvovio.Selects;
using Integradora.Galvovio.Tabelas;

namespace Integradora.Galvovio.BelviRix
{
    public class Comum
    {
        public List<Configurador> CarregarConfiguracoes()
        {
            var retorno = new List<Configurador>();
            List<PCEcommercefenrevan> config = PCEcommercefenrevan.Listar();

            if (config != null && config.Count() > 0)
            {
                foreach (var p in config)
                {
                    // Homologacao equal to "S" selects the test credentials and service endpoints;
                    // any other value, null included, selects production. For example, "N" takes
                    // Producaosenha and Producaowsdlpreco. An empty bonification charge code falls
                    // back to "BNF", and an empty principal branch falls back to the row's own
                    // branch. Produto_por_distribuicao is true only when Produto_distrib is
                    // exactly "S".
                    var conf = new Configurador
                                   {
                                       Codatividade = p.Codativi,
                                       Codpraca = p.Codpraca,
                                       CodCob_07dias = p.Codcob_07dias,
                                       CodCob_14dias = p.Codcob_14dias,
                                       CodCob_21dias = p.Codcob_21dias,
                                       CodCob_28dias = p.Codcob_28dias,
                                       CodCob_avista = p.Codcob_Avista,
                                       CodCob_cartao = p.Codcob_Cartao,
                                       CodCob_troca = p.Codcob_Troca,
                                       CodCob_bonificacao = string.IsNullOrEmpty(p.Codcob_bonificacao) ? "BNF" : p.Codcob_bonificacao,
                                       CodPlPag_07dias = p.Codplpag_07dias,
                                       CodPlPag_14dias = p.Codplpag_14dias,
                                       CodPlPag_21dias = p.Codplpag_21dias,
                                       CodPlPag_28dias = p.Codplpag_28dias,
                                       CodPlPag_avista = p.Codplpag_Avista,
                                       CodPlPag_cartao = p.Codplpag_Cartao,
                                       CodPlPag_troca = p.Codplpag_Troca,
                                       CodPlPag_bonificacao = p.Codplpag_bonificacao,
                                       CodFilial = p.Codfilial,
                                       CodFilialPrinc = string.IsNullOrEmpty(p.Codfilialprinc) ? p.Codfilial : p.Codfilialprinc,
                                       CodcontabilCliente = p.Codcontabcliente,
                                       Codusur = p.Codusur,
                                       Homologacao = p.Homologacao,
                                       Matricula = p.Matricula,
                                       NumDiasEstoque = p.Numdiasestoque,
                                       NumRegiao = p.Numregiao,
                                       NumTabela_07Dias = p.Numtabela_07dias,
                                       NumTabela_14Dias = p.Numtabela_14dias,
                                       NumTabela_21Dias = p.Numtabela_21dias,
                                       NumTabela_28Dis = p.Numtabela_28dias,
                                       NumTabela_AVista = p.Numtabela_Avista,
                                       NumTabela_Cartao = p.Numtabela_Cartao,
                                       PrcEstoque = p.Prcestoque,
                                       coddistribuicao = p.Coddistrib,
                                       Produto_por_distribuicao = p.Produto_distrib == "S",
                                       SenhaECommerce = p.Homologacao == "S" ? p.Homologasenha : p.Producaosenha,
                                       UsuarioECommerce = p.Homologacao == "S" ? p.Homologausuario : p.Producaousuario,
                                       WSDLCliente = p.Homologacao == "S" ? p.Homologawsdlcliente : p.Producaowsdlcliente,
                                       WSDLEstoque = p.Homologacao == "S" ? p.Homologawsdlestoque : p.Producaowsdlestoque,
                                       WSDLLimite = p.Homologacao == "S" ? p.Homologawsdllimite : p.Producaowsdllimite,
                                       WSDLPosicao = p.Homologacao == "S" ? p.Homologawsdlposicao : p.Producaowsdlposicao,
                                       WSDLPreco = p.Homologacao == "S" ? p.Homologawsdlpreco : p.Producaowsdlpreco
                                   };

                    // The branch code is embedded in a filter string with its single quotes
                    // doubled, so O'X becomes 'O''X' inside the literal. A null code becomes an
                    // empty literal. Only the first matching parameter row is used.
                    SelectParametro par =
                        SelectParametro.Listar(string.Format("A.CODFILIAL = '{0}'", (p.Codfilial ?? "").Replace("'", "''"))).FirstOrDefault();

                    // If no parameter row matches the branch, FirstOrDefault gives null and the
                    // three flags are false.
                    conf.BonificacaoNoPedidoVenda = par?.Permiteitembnftv1 == "S";
                    conf.VendasPorEmbalagem = par?.Utilizavendaporembalagem == "S";
                    conf.CGCcliexclusivo = par?.Cgccliexclusivo == "S";

                    retorno.Add(conf);
                }
            }
            else
            {
                // Reached when Listar returns null or no rows. The log names the method
                // CarregarPermissoes, and the null return replaces any partly built list.
                GerarLog("CarregarPermissoes", "Sem parametrização configurada, processsamento abortado");
                retorno = null;
            }

            return retorno;
        }

        /// <summary>
        /// Writes through PCEcommercefenrevanlog.GravarLog with this class's full name as the
        /// source, so its entries can be told apart from those written by Processamento.
        /// </summary>
        public void GerarLog(string metodo, string mensagem)
        {
            PCEcommercefenrevanlog.GravarLog("Integradora.Galvovio.BelviRix.Comum", metodo, mensagem);
        }
    }
}
