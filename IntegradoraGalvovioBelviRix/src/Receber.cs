/*
 * Takes customers, orders and payment confirmations arriving from the e-commerce hub and writes
 * them into the Galvovio tables. GravarPedido is the main path. It registers the buyer through
 * ClientePedido_Para_Cadastro and GravarCliente, then resolves the branch Configurador and builds
 * the header, items and installments in memory. It saves them in one ambient transaction through
 * AplicarNoBanco, runs the import procedure, and then either reports the order position or cancels
 * the order. GravarPagamento later confirms installments and releases blocks, or cancels, for
 * every stored order carrying a web number. Each Gravar method reports its outcome through a
 * RetornoProcessamento, and every transaction it sets on Transaction.Current is cleared in a
 * finally block.
 */
using Integradora.Biblioteca.Dictionaries;
using Integradora.Biblioteca.Tools;
using Integradora.BancoDados;
using Integradora.BelviRix.CustomerServices;
using Integradora.BelviRix.OrderServices;
using Integradora.BelviRix.PaymentServices;
using Integradora.Galvovio.Selects;
using Integradora.Galvovio.Tabelas;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Integradora.Galvovio.BelviRix
{
    /// <summary>
    /// Classe que irá controlar o recebimento de informações do hub pro galvovio
    /// </summary>
    public class Receber : Comum
    {
        /// <summary>
        /// Objeto que irá representar a lista de configurações que existe no GALVOVIO
        /// </summary>
        public List<Configurador> ListaConfiguracao { get; set; }

        /// <summary>
        /// Static, so every Receber instance in the process shares this one lock object. Only the
        /// duplicate check and the in-progress mark in GravarPedido take it.
        /// </summary>
        private static readonly object travaPedido = new object();

        /// <summary>
        /// Construtor Publico da classe Receber
        /// </summary>
        public Receber()
        {
            // The list is loaded once per instance. GravarPagamento, GravarCliente and
            // GravarPedido all pick their Configurador from it by CodFilial, so configuration
            // changes made later are not seen by an existing instance.
            ListaConfiguracao = CarregarConfiguracoes();
        }

        /// <summary>
        /// Método para processar todos os serviços de recebimento do hub para o galvovio
        /// </summary>
        public void Process()
        {


        }

        /// <summary>
        /// Método responsável em pegar um payment que virá do e-commerce e fazer toda a tratativa do mesmo
        /// e salvar as informações de pagamento no Galvovio
        /// </summary>
        /// <param name="codigoFilial"></param>
        /// <param name="PagamentoECommerce"></param>
        /// <returns></returns>
        public RetornoProcessamento GravarPagamento(string codigoFilial, confirmPaymentRequest PagamentoECommerce)
        {

            RetornoProcessamento retorno = new RetornoProcessamento();

            Configurador configuracao = null;

            try
            {
                // Chooses the branch configuration. An empty branch code takes the first entry of
                // the list; otherwise the first entry whose CodFilial equals the code. For
                // example, "02" with no "02" entry leaves configuracao null and ends the call with
                // EC-00100 below.
                if (configuracao == null)
                {
                    if (String.IsNullOrEmpty(codigoFilial))
                    {
                        configuracao = ListaConfiguracao.FirstOrDefault();
                    }
                    else
                    {
                        configuracao = ListaConfiguracao.Where(c => c.CodFilial == codigoFilial).FirstOrDefault();
                    }

                }

                if (configuracao == null)
                {
                    retorno.Mensagem = String.Format("EC-00100: Configuração para filial: {0} não encontrada!", codigoFilial);
                    retorno.Sucesso = false;
                    GerarLog("GravarPagamento", retorno.Mensagem);
                    return retorno;
                }
            }
            catch (Exception @ex)
            {
                // Reached only when the selection itself throws, for example when
                // ListaConfiguracao is null. The call then stops before any order is touched.
                retorno.Mensagem = String.Format("EC-00100: Não foi possível carregar as configurações - erro: {0}", @ex.ToString());
                retorno.Sucesso = false;
                GerarLog("GravarPagamento", retorno.Mensagem);
                return retorno;
            }

            try
            {
                // Every pending order header stored under the hub's order id as NUMPEDWEB is
                // loaded. A non-numeric orderId makes Convert.ToDecimal throw, and the outer catch
                // turns that into an EC-00000 error.
                List<PCPedctemp> listaPedido = PCPedctemp.Listar(string.Format(@"NUMPEDWEB = {0}", Convert.ToDecimal(PagamentoECommerce.orderId)));
                if (listaPedido != null)
                {
                    // Headers with Condvenda 5 are put first, then those with 1, then the rest.
                    // GravarPedido stores the bonified order with Condvenda 5 and the sale order
                    // with 1, so the bonified one is handled first.
                    listaPedido = OrdernarListaPedidoCondVenda5e1(listaPedido);
                    foreach (PCPedctemp item in listaPedido)
                    {
                        // Headers without a positive Numped are skipped entirely, so they neither
                        // join a transaction nor change retorno.
                        if (item.Numped > 0)
                        {
                            // Each order gets its own transaction. An order that commits stays
                            // committed even if a later order in the list rolls back.
                            using (CommittableTransaction transacao = new CommittableTransaction())
                            {
                                try
                                {
                                    // The flag is reset to true for every order. After the loop,
                                    // retorno therefore describes only the last order processed,
                                    // not all of them.
                                    retorno.Sucesso = true;

                                    switch (PagamentoECommerce.status)
                                    {
                                        case "AP":
                                            // Only the approval's writes join the transaction: the
                                            // cancellation below commits on a connection of its own.
                                            Transaction.Current = transacao;
                                            try
                                            {
                                                // The filter uses the web number rather than Numped.
                                                // For each order in the loop, the same
                                                // still-unconfirmed installments of the whole web
                                                // order are read and marked 'S'.
                                                List<PCPresttemp> ListaParcela = PCPresttemp.Listar(string.Format(@"CONFIRMADO <> 'S' 
                                                                                                                       AND NUMPEDWEB = {0}", Convert.ToDecimal(PagamentoECommerce.orderId)));

                                                foreach (PCPresttemp parc in ListaParcela)
                                                {
                                                    parc.Confirmado = "S";
                                                    // The flags are combined with AND, so one failed
                                                    // save keeps Sucesso false. For example, if the
                                                    // second of three installments fails, the rollback
                                                    // below undoes the first one as well.
                                                    retorno.Sucesso = retorno.Sucesso && parc.Gravar();
                                                    retorno.Mensagem = "Gravado com sucesso";
                                                }
                                            }
                                            catch (Exception @ex)
                                            {
                                                retorno.Sucesso = false;
                                                retorno.Mensagem = string.Format("EC-00000: Erro ao gravar parcelas: {0} ", @ex.ToString());
                                                // Returning here leaves the using block without a
                                                // commit. Disposing the uncommitted transaction
                                                // aborts it, and the finally block still clears
                                                // Transaction.Current.
                                                return retorno;

                                            }


                                            // The hub's order id, not Numped, is what the caller
                                            // receives as the code.
                                            retorno.Codigo = Convert.ToDecimal(PagamentoECommerce.orderId);

                                            // Only blocks not yet released ('L') for this Numped
                                            // are read. Each one is set to 'L', stamped with the
                                            // configured Matricula and the current time, and saved
                                            // inside the approval transaction.
                                            List<PCBloqueiospedido> listaBloqueioPedido = PCBloqueiospedido.Listar(String.Format(@"STATUS <> 'L' AND NUMPED = {0}", item.Numped));

                                            if (listaBloqueioPedido != null)
                                            {
                                                foreach (PCBloqueiospedido bloqueioPedido in listaBloqueioPedido)
                                                {
                                                    bloqueioPedido.Motivo = "Recebimento via e-commerce autorizado";
                                                    bloqueioPedido.Status = "L";
                                                    bloqueioPedido.Codfunclibera = configuracao.Matricula;
                                                    bloqueioPedido.Dtlibera = DateTime.Now;
                                                    bloqueioPedido.Gravar();
                                                }
                                            }
                                            else
                                            {
                                                // Finding no blocks only writes a log line. Sucesso
                                                // stays as the installment step left it, so the
                                                // approval can still commit.
                                                GerarLog("GravarPagamento", String.Format("EC-00000: Registro de bloqueio não encontrado!"));

                                            }
                                            break;
                                        case "RP":

                                            // Cancellation succeeds only when
                                            // CancelarPedido.Cancel returns exactly "OK". Any
                                            // other text becomes the returned message and is also
                                            // logged.
                                            string resultadoCancelamento = CancelarPedido.Cancelar(Convert.ToDecimal(item.Numped), "Reprovado Ecommerce", configuracao.Matricula);
                                            retorno.Sucesso = resultadoCancelamento == "OK" ? true : false;
                                            retorno.Mensagem = !retorno.Sucesso ? resultadoCancelamento : "Pedido cancelado com sucesso!";
                                            if (!retorno.Sucesso)
                                            {
                                                GerarLog("GravarPagamento", String.Format("EC-00000: Ao cancelar o pedido {0} - erro: {1}", item.Numped, resultadoCancelamento));
                                            }

                                            break;
                                        // Any other status leaves Sucesso true, so an empty
                                        // transaction is committed and the order is left
                                        // unchanged.
                                        default:
                                            break;
                                    }

                                    // The same flag decides both the commit and the value
                                    // returned, so a partial approval is never committed.
                                    if (retorno.Sucesso)
                                    {
                                        transacao.Commit();
                                    }
                                    else
                                    {
                                        transacao.Rollback();
                                    }
                                }
                                catch (Exception @ex)
                                {
                                    // Any exception from the approval or cancellation rolls back
                                    // only this order. The loop then moves on to the next order.
                                    transacao.Rollback();
                                    retorno.Sucesso = false;
                                    retorno.Mensagem = String.Format("EC-00100: Erro ao gravar o pedido: {0}", @ex.ToString());
                                }
                                finally
                                {
                                    // The ambient transaction is cleared so that later writes,
                                    // including those of the next order, do not enlist in this
                                    // disposed transaction.
                                    Transaction.Current = null;
                                }
                            }



                        }
                    }
                }
                else
                {
                    // Only a null list counts as "not found". An empty list skips the loop and
                    // returns the RetornoProcessamento untouched.
                    retorno.Sucesso = false;
                    retorno.Mensagem = String.Format("EC-00000: Pedido(s) não localizado");
                }
            }
            catch (Exception @ex)
            {
                // Covers failures outside the per-order transactions, such as the header query or
                // the numeric conversion of orderId.
                retorno.Sucesso = false;
                retorno.Mensagem = String.Format("EC-00000: Erro: {0}", @ex.ToString());
                GerarLog("GravarPagamento", retorno.Mensagem);
            }
            return retorno;
        }

        /// <summary>
        /// Reorders the headers without changing their relative order inside each group. Three
        /// passes collect Condvenda 5, then Condvenda 1, then everything else.
        /// </summary>
        public List<PCPedctemp> OrdernarListaPedidoCondVenda5e1(List<PCPedctemp> listaPedido)
        {
            RetornoProcessamento retornoErro = new RetornoProcessamento();

            List<PCPedctemp> listaRetorno = new List<PCPedctemp>();

            try
            {
                // Example: headers with Condvenda [1, 5, 3, 5] come out as [5, 5, 1, 3]. Each
                // header appears exactly once because the three conditions do not overlap.
                foreach (PCPedctemp item in listaPedido)
                {
                    if (item.Condvenda == 5)
                    {
                        listaRetorno.Add(item);
                    }
                }
                foreach (PCPedctemp item in listaPedido)
                {
                    if (item.Condvenda == 1)
                    {
                        listaRetorno.Add(item);
                    }
                }
                foreach (PCPedctemp item in listaPedido)
                {
                    if (item.Condvenda != 5 && item.Condvenda != 1)
                    {
                        listaRetorno.Add(item);
                    }
                }
            }
            catch (Exception @ex)
            {

                // On failure, the error is only logged, and the caller receives whatever was
                // collected before the exception. retornoErro is used only to build that log
                // message.
                retornoErro.Sucesso = false;
                retornoErro.Mensagem = String.Format("EC-00000: Erro: {0}", @ex.ToString());
                GerarLog("OrdernarListaPedidoCondVenda5e1", retornoErro.Mensagem);
            }

            return listaRetorno;
        }

        /// <summary>
        /// Método para gravar o cliente do e-commerce no Galvovio
        /// </summary>
        /// <param name="codigoFilial"></param>
        /// <param name="clienteECommerce"></param>
        /// <returns></returns>
        public RetornoProcessamento GravarCliente(string codigoFilial, Integradora.BelviRix.CustomerServices.customer clienteECommerce)
        {
            // Assigned to Codpais, and only when a new client record is created.
            int CODIGOPAIS = 1058;

            RetornoProcessamento retorno = new RetornoProcessamento();

            Configurador configuracao = null;
            try
            {
                if (configuracao == null)
                {
                    // An empty branch code takes the first configuration and adopts its CodFilial,
                    // so the client lookup and the branch link row below use that code. With an
                    // empty list, FirstOrDefault returns null, reading CodFilial throws, and the
                    // catch answers EC-00100.
                    if (String.IsNullOrEmpty(codigoFilial))
                    {
                        configuracao = ListaConfiguracao.FirstOrDefault();
                        codigoFilial = configuracao.CodFilial;
                    }
                    else
                    {
                        configuracao = ListaConfiguracao.Where(c => c.CodFilial == codigoFilial).FirstOrDefault();
                    }

                }

                if (configuracao == null)
                {
                    retorno.Mensagem = String.Format("EC-00100: Configuração para filial: {0} não encontrada!", codigoFilial);
                    retorno.Sucesso = false;
                    GerarLog("GravarCliente", retorno.Mensagem);
                    return retorno;
                }
            }
            catch (Exception @ex)
            {
                retorno.Mensagem = String.Format("EC-00100: Não foi possível carregar as configurações - erro: {0}", @ex.ToString());
                retorno.Sucesso = false;
                GerarLog("GravarCliente", retorno.Mensagem);
                return retorno;
            }

            PCClient clienteGalvovio = null;
            // The document is zero-padded by ObterCNPJCPF before the lookup. The COMPANY flag is
            // passed along with it.
            string cnpjcpf = ObterCNPJCPF(clienteECommerce.documentNr.ToString(), clienteECommerce.customerType == Integradora.BelviRix.CustomerServices.customerCustomerType.COMPANY);
            // EncontrarCliente returns null both when no client matches and when the query fails.
            // Either way a new PCClient is created below.
            clienteGalvovio = EncontrarCliente(configuracao, cnpjcpf, codigoFilial);
            if (clienteGalvovio == null)
            {
                clienteGalvovio = new PCClient();
            }

            // The client, the default values and the branch link row are all saved under this one
            // ambient transaction, so a failed link row also undoes the client save.
            using (CommittableTransaction transacao = new CommittableTransaction())
            {
                Transaction.Current = transacao;
                try
                {
                    // Both new and existing clients get the server time and the configured
                    // Matricula as their last-change stamp.
                    clienteGalvovio.Dtultalter = clienteGalvovio.DataHoraServidor();
                    clienteGalvovio.Codfuncultalter = configuracao.Matricula;

                    /// NOVO CLIENTE !!
                    if (String.IsNullOrEmpty(clienteGalvovio.OID))
                    {
                        // An empty OID marks a record not yet stored, so only this branch fills
                        // the registration fields. Existing clients skip it.
                        clienteGalvovio.Codcliweb = clienteECommerce.customerId;
                        // The name is formatted with Formats.FormatoGalvovio, and any apostrophe
                        // is replaced by an acute accent, so the stored name carries no single
                        // quote.
                        clienteGalvovio.Cliente = Formats.FormatoGalvovio(clienteECommerce.name).Replace("'", "´");
                        clienteGalvovio.Fantasia = clienteGalvovio.Cliente;
                        clienteGalvovio.Cgcent = cnpjcpf;
                        // Every client created here is typed "J", whatever customerType the hub
                        // sent.
                        clienteGalvovio.Tipofj = "J";
                        clienteGalvovio.Dtcadastro = clienteGalvovio.Dtultalter;
                        clienteGalvovio.Codfunccad = configuracao.Matricula;
                        clienteGalvovio.Codfunccadastro = configuracao.Matricula;


                        // With exclusive CGC (CGCcliexclusivo), the client is not tied to a
                        // branch. EncontrarCliente then searches without the CODFILIALNF filter,
                        // which matches this choice.
                        if (!configuracao.CGCcliexclusivo)
                        {
                            clienteGalvovio.Codfilialnf = configuracao.CodFilial;
                        }

                        if (!String.IsNullOrEmpty(clienteECommerce.email))
                        {
                            clienteGalvovio.Email = clienteECommerce.email.ToLower();
                        }

                        clienteGalvovio.Aceitavendafracao = "N";
                        clienteGalvovio.Bloqueio = "N";
                        clienteGalvovio.Bloqueiosefaz = "N";
                        clienteGalvovio.Bloqueiosefazped = "N";
                        clienteGalvovio.Bloqvendapf = "N";
                        clienteGalvovio.Condvenda1 = "S";
                        clienteGalvovio.Contribuinte = "S";
                        clienteGalvovio.Dtimportintegracao = clienteGalvovio.DataHoraServidor();
                        clienteGalvovio.Horacadastro = clienteGalvovio.Dtimportintegracao;
                        clienteGalvovio.Dtprimcompra = clienteGalvovio.Dtcadastro;
                        clienteGalvovio.Dtultvisita = clienteGalvovio.Dtcadastro;
                        clienteGalvovio.Consumidorfinal = "N";
                        clienteGalvovio.Aplicadescnf = "S";
                        clienteGalvovio.Simplesnacional = "N";
                        clienteGalvovio.Sexo = "M";
                        clienteGalvovio.Isencaosuframa = "T";
                        clienteGalvovio.Clicrm = "N";
                        clienteGalvovio.Tv10usacustoproduto = "N";
                        // An empty state subscription is stored as "ISENTO". The same value is
                        // copied into Ieent.
                        clienteGalvovio.Inscestadual = String.IsNullOrEmpty(clienteECommerce.stateSubscription) ? "ISENTO" : clienteECommerce.stateSubscription;
                        clienteGalvovio.Ieent = clienteGalvovio.Inscestadual;
                        clienteGalvovio.Codpais = CODIGOPAIS;
                        clienteGalvovio.Aceitachterceiros = "S";
                        clienteGalvovio.Agregarvalorstdescfin = "N";
                        clienteGalvovio.Anvisa = "N";
                        clienteGalvovio.Aplicredbaseicmstransp = "N";
                        clienteGalvovio.Atendedomingo = "N";
                        clienteGalvovio.Atendequarta = "N";
                        clienteGalvovio.Atendequinta = "N";
                        clienteGalvovio.Atendesabado = "N";
                        clienteGalvovio.Atendesegunda = "N";
                        clienteGalvovio.Atendesexta = "N";
                        clienteGalvovio.Atendeterca = "N";
                        clienteGalvovio.Atualizasaldoccdescfin = "N";
                        clienteGalvovio.Bloqremcob = "N";
                        clienteGalvovio.Clientedan = "N";
                        clienteGalvovio.Clientefontest = "N";
                        clienteGalvovio.Clientemonitorado = "N";
                        clienteGalvovio.Clientprotesto = "N";
                        clienteGalvovio.Codpraca = configuracao.Codpraca;
                        clienteGalvovio.Codatv1 = configuracao.Codatividade;

                        // A single phone fills the delivery, billing and commercial numbers alike.
                        // Each number is the area code followed by the phone number, concatenated
                        // without a separator.
                        if (clienteECommerce.phoneList != null)
                        {
                            if (clienteECommerce.phoneList.Count() == 1)
                            {
                                phoneType phoneCliente = clienteECommerce.phoneList.FirstOrDefault();
                                clienteGalvovio.Telent = phoneCliente.areaCd + phoneCliente.phoneNr.ToString();
                                clienteGalvovio.Telcob = phoneCliente.areaCd + phoneCliente.phoneNr.ToString();
                                clienteGalvovio.Telcom = phoneCliente.areaCd + phoneCliente.phoneNr.ToString();
                            }
                            else
                            {
                                // With several phones, REE_FONE entries set the delivery and
                                // commercial numbers and every other type sets the billing number.
                                // When two phones share a role, the last one in the list wins.
                                // Null entries are skipped.
                                foreach (phoneType phoneCliente in clienteECommerce.phoneList)
                                {
                                    if (phoneCliente != null)
                                    {
                                        if (phoneCliente.phoneTp == (int)custemerTypePhoneType.REE_FONE)
                                        {
                                            clienteGalvovio.Telent = phoneCliente.areaCd + phoneCliente.phoneNr.ToString();
                                            clienteGalvovio.Telcom = phoneCliente.areaCd + phoneCliente.phoneNr.ToString();
                                        }
                                        else
                                        {
                                            clienteGalvovio.Telcob = phoneCliente.areaCd + phoneCliente.phoneNr.ToString();
                                        }
                                    }
                                }
                            }
                        }

                        // A new client is put in "PEN" unless the field already reads "RPV".
                        if (clienteGalvovio.Situacaoecommercefenrevan != "RPV")
                        {
                            clienteGalvovio.Situacaoecommercefenrevan = "PEN";
                        }

                        // Addresses are applied to a new client in every case. An existing client
                        // gets them only when the setting below allows it.
                        AtualizarEnderecoCliente(clienteECommerce, clienteGalvovio);

                    }
                    else
                    {
                        // An existing client marked "NAO" is moved back to "PEN". Every other
                        // status is kept.
                        if (clienteGalvovio.Situacaoecommercefenrevan == "NAO")
                        {
                            clienteGalvovio.Situacaoecommercefenrevan = "PEN";
                        }

                        // When Settings.AtualizarCadastroCliente() returns false, an existing
                        // client keeps its stored address and phones and only receives the stamps
                        // and defaults.
                        if (Settings.AtualizarCadastroCliente())
                        {
                            AtualizarEnderecoCliente(clienteECommerce, clienteGalvovio);

                            if (clienteECommerce.phoneList != null)
                            {
                                foreach (phoneType phoneItem in clienteECommerce.phoneList)
                                {
                                    // Unlike the new-client path, only REE_FONE and MOBILE_PHONE
                                    // entries are used here. They update the delivery phone and
                                    // the delivery mobile; other types are ignored.
                                    switch (phoneItem.phoneTp)
                                    {
                                        case (int)custemerTypePhoneType.REE_FONE:
                                            clienteGalvovio.Telent = phoneItem.areaCd + phoneItem.phoneNr.ToString();
                                            break;
                                        case (int)custemerTypePhoneType.MOBILE_PHONE:
                                            clienteGalvovio.Telcelent = phoneItem.areaCd + phoneItem.phoneNr.ToString();
                                            break;
                                    }
                                }

                            }

                        }
                    }

                    // From here on, empty fields are filled in for new and existing clients alike.
                    // A value already stored is never overwritten, so these act only as defaults.
                    if (string.IsNullOrEmpty(clienteGalvovio.Emailnfe))
                        clienteGalvovio.Emailnfe = clienteGalvovio.Email;

                    // The employer and spouse state fields fall back to the delivery state. That
                    // state was just set by AtualizarEnderecoCliente when addresses were applied.
                    if (string.IsNullOrEmpty(clienteGalvovio.Estempr))
                        clienteGalvovio.Estempr = clienteGalvovio.Estent;

                    if (string.IsNullOrEmpty(clienteGalvovio.Estconjuge))
                        clienteGalvovio.Estconjuge = clienteGalvovio.Estent;

                    // Codcontab and Codplpag are tested only for null, while Codpraca and Codusur1
                    // below are also replaced when they are zero or negative.
                    if (clienteGalvovio.Codcontab == null)
                        clienteGalvovio.Codcontab = configuracao.CodcontabilCliente;

                    if (string.IsNullOrEmpty(clienteGalvovio.Codcob))
                        clienteGalvovio.Codcob = configuracao.CodCob_avista;

                    if (clienteGalvovio.Codplpag == null)
                        clienteGalvovio.Codplpag = configuracao.CodPlPag_avista;

                    if (clienteGalvovio.Codpraca == null || clienteGalvovio.Codpraca <= 0)
                        clienteGalvovio.Codpraca = configuracao.Codpraca;

                    if (clienteGalvovio.Codusur1 == null || clienteGalvovio.Codusur1 <= 0)
                        clienteGalvovio.Codusur1 = configuracao.Codusur;

                    // A client without a positive code draws the next number through Proximo with
                    // "PCCONSUM" and "PROXNUMCLI". This must run before Codcliprinc, which copies
                    // it.
                    if (clienteGalvovio.Codcli <= 0)
                        clienteGalvovio.Codcli = clienteGalvovio.Proximo("PCCONSUM", "PROXNUMCLI");

                    // A client with no main-client code becomes its own main client.
                    if (clienteGalvovio.Codcliprinc <= 0)
                        clienteGalvovio.Codcliprinc = clienteGalvovio.Codcli;

                    // The save result decides the rest. A failure skips the link row and leads to
                    // the rollback below.
                    retorno.Sucesso = clienteGalvovio.Gravar();

                    if (retorno.Sucesso)
                    {
                        // Only a non-empty branch code gets a link row. The code was already
                        // replaced by the first configuration's CodFilial when the caller passed
                        // none.
                        if (!string.IsNullOrEmpty(codigoFilial))
                        {
                            PCEcommercefenrevancliente clienteEcommerceUnilver1 = null;
                            try
                            {
                                // The link row is looked up by branch and client code. A query
                                // error is treated the same as "no row".
                                clienteEcommerceUnilver1 = PCEcommercefenrevancliente.Listar(string.Format(@"CODFILIAL = '{0}' 
                                                                                               AND CODCLI = {1}", codigoFilial, clienteGalvovio.Codcli)).FirstOrDefault();
                            }
                            catch
                            {
                                clienteEcommerceUnilver1 = null;
                            }

                            if (clienteEcommerceUnilver1 == null)
                            {
                                // A missing link row is created with the current time. Its save
                                // result replaces Sucesso, so a failure here rolls back the client
                                // as well.
                                clienteEcommerceUnilver1 = new PCEcommercefenrevancliente();
                                clienteEcommerceUnilver1.Codcli = clienteGalvovio.Codcli;
                                clienteEcommerceUnilver1.Codfilial = codigoFilial;
                                clienteEcommerceUnilver1.Dtinclusao = DateTime.Now;
                                retorno.Sucesso = clienteEcommerceUnilver1.Gravar();
                            }

                        }
                    }

                    // On success the client code is returned as Codigo. On failure the fixed
                    // message hides which of the two saves failed.
                    if (retorno.Sucesso)
                    {
                        retorno.Codigo = clienteGalvovio.Codcli;
                        retorno.Mensagem = "Cliente gravado com sucesso!";
                        transacao.Commit();
                    }
                    else
                    {
                        retorno.Mensagem = "Erro ao gravar o cliente!";
                        transacao.Rollback();
                    }


                }
                catch (Exception @ex)
                {
                    // Any exception rolls back the client and the link row and returns the
                    // exception text with Codigo 0.
                    transacao.Rollback();
                    retorno.Sucesso = false;
                    retorno.Mensagem = @ex.ToString();
                    retorno.Codigo = 0;
                }
                finally
                {
                    Transaction.Current = null;
                }
            }
            return retorno;
        }




        /// <summary>
        /// Copies the hub addresses onto the client by position: the first entry fills the delivery
        /// fields, the second the billing fields, the third the commercial fields. Any further
        /// entries are ignored.
        /// </summary>
        private void AtualizarEnderecoCliente(Integradora.BelviRix.CustomerServices.customer clienteECommerce, PCClient clienteGalvovio)
        {

            try
            {
                if (clienteECommerce.addressList != null)
                {
                    // The counter advances for every entry, including ones not handled by the
                    // switch, so the position alone decides which field group an entry fills.
                    int itemnr = 0;
                    foreach (Integradora.BelviRix.CustomerServices.addressType enderecoTipo in clienteECommerce.addressList)
                    {
                        switch (itemnr)
                        {
                            case 0:
                                clienteGalvovio.Enderent = Formats.FormatoGalvovio(enderecoTipo.address);
                                // A missing street number is stored as "S/N". The same rule holds
                                // in the other two groups.
                                clienteGalvovio.Numeroent = String.IsNullOrEmpty(enderecoTipo.addressNr) ? @"S/N" : enderecoTipo.addressNr;
                                clienteGalvovio.Bairroent = Formats.FormatoGalvovio(enderecoTipo.quarter);
                                clienteGalvovio.Municent = Formats.FormatoGalvovio(enderecoTipo.city);
                                clienteGalvovio.Estent = Formats.FormatoGalvovio(enderecoTipo.state);
                                clienteGalvovio.Cepent = Numbers.OnlyNumbers(enderecoTipo.postalCd);
                                clienteGalvovio.Complementoent = Formats.FormatoGalvovio(enderecoTipo.additionalInfo);
                                // The city code is found by exact name and state. Single quotes
                                // are doubled before going into the SQL text. When nothing
                                // matches, Codcidade keeps its previous value.
                                PCCidade cidade = PCCidade.Listar(string.Format(@"NOMECIDADE = '{0}' 
                                                                             AND UF = '{1}' 
                                                                             AND ROWNUM = 1", (clienteGalvovio.Municent ?? string.Empty).Replace("'", "''"), (clienteGalvovio.Estent ?? string.Empty).Replace("'", "''"))).FirstOrDefault();
                                if (cidade != null)
                                {
                                    clienteGalvovio.Codcidade = cidade.Codcidade;
                                }
                                break;
                            case 1:
                                clienteGalvovio.Endercob = Formats.FormatoGalvovio(enderecoTipo.address);
                                clienteGalvovio.Numerocob = String.IsNullOrEmpty(enderecoTipo.addressNr) ? @"S/N" : enderecoTipo.addressNr;
                                clienteGalvovio.Bairrocob = Formats.FormatoGalvovio(enderecoTipo.quarter);
                                clienteGalvovio.Municcob = Formats.FormatoGalvovio(enderecoTipo.city);
                                clienteGalvovio.Estcob = Formats.FormatoGalvovio(enderecoTipo.state);
                                clienteGalvovio.Cepcob = Numbers.OnlyNumbers(enderecoTipo.postalCd);
                                clienteGalvovio.Complementocob = Formats.FormatoGalvovio(enderecoTipo.additionalInfo);
                                break;
                            case 2:
                                clienteGalvovio.Endercom = Formats.FormatoGalvovio(enderecoTipo.address);
                                clienteGalvovio.Numerocom = String.IsNullOrEmpty(enderecoTipo.addressNr) ? @"S/N" : enderecoTipo.addressNr;
                                clienteGalvovio.Bairrocom = Formats.FormatoGalvovio(enderecoTipo.quarter);
                                clienteGalvovio.Municcom = Formats.FormatoGalvovio(enderecoTipo.city);
                                clienteGalvovio.Estcom = Formats.FormatoGalvovio(enderecoTipo.state);
                                clienteGalvovio.Cepcom = Numbers.OnlyNumbers(enderecoTipo.postalCd);
                                clienteGalvovio.Complementocom = Formats.FormatoGalvovio(enderecoTipo.additionalInfo);
                                break;
                        }

                        itemnr += 1;
                    }

                    // When no third address arrived, or it had an empty street, the commercial
                    // group copies the delivery group field by field.
                    if (string.IsNullOrEmpty(clienteGalvovio.Endercom))
                    {
                        clienteGalvovio.Endercom = clienteGalvovio.Enderent;
                        clienteGalvovio.Numerocom = clienteGalvovio.Numeroent;
                        clienteGalvovio.Bairrocom = clienteGalvovio.Bairroent;
                        clienteGalvovio.Municcom = clienteGalvovio.Municent;
                        clienteGalvovio.Estcom = clienteGalvovio.Estent;
                        clienteGalvovio.Cepcom = clienteGalvovio.Cepent;
                        clienteGalvovio.Complementocom = clienteGalvovio.Complementoent;
                    }

                    // Likewise, the billing group copies the delivery group when no second address
                    // filled it.
                    if (string.IsNullOrEmpty(clienteGalvovio.Endercob))
                    {
                        clienteGalvovio.Endercob = clienteGalvovio.Enderent;
                        clienteGalvovio.Numerocob = clienteGalvovio.Numeroent;
                        clienteGalvovio.Bairrocob = clienteGalvovio.Bairroent;
                        clienteGalvovio.Municcob = clienteGalvovio.Municent;
                        clienteGalvovio.Estcob = clienteGalvovio.Estent;
                        clienteGalvovio.Cepcob = clienteGalvovio.Cepent;
                        clienteGalvovio.Complementocob = clienteGalvovio.Complementoent;
                    }
                }

            }
            catch (Exception c)
            {

                // An error only writes a log line. Fields assigned before the failure stay on the
                // client, and the caller goes on to save it.
                GerarLog("AtualizarEnderecoCliente", string.Format("Erro ao receber o endereço do cliente: {0}", c.ToString()));
            }

        }

        /// <summary>
        /// Converts an order's customer and addresses into a customer-service record and hands it
        /// to GravarCliente. GravarPedido calls it so the buyer exists before the order is built.
        /// </summary>
        internal RetornoProcessamento ClientePedido_Para_Cadastro(string codFilial, Integradora.BelviRix.OrderServices.customer clientePedido, Integradora.BelviRix.OrderServices.address enderecoCobranca, Integradora.BelviRix.OrderServices.delivery[] EnderecoOutros)
        {
            RetornoProcessamento retorno = new RetornoProcessamento();

            try
            {
                // The type is always COMPANY. A gender other than MASCULINO becomes FEMININO. Ids
                // and the document number count as specified only when greater than zero.
                Integradora.BelviRix.CustomerServices.customer clienteCadastro = new Integradora.BelviRix.CustomerServices.customer()
                {
                    birthDate = clientePedido.birthDt,
                    birthDateSpecified = clientePedido.birthDtSpecified,
                    customerGroupIdSpecified = false,
                    createDate = clientePedido.createDt,
                    createDateSpecified = clientePedido.createDt != null ? true : false,
                    customerId = clientePedido.customerId,
                    customerIdSpecified = clientePedido.customerId > 0 ? true : false,
                    customerType = Integradora.BelviRix.CustomerServices.customerCustomerType.COMPANY,
                    customerTypeSpecified = true,
                    documentNr = clientePedido.documentNumber,
                    documentNrSpecified = clientePedido.documentNumber > 0 ? true : false,
                    email = clientePedido.email,
                    gender = clientePedido.gender == Integradora.BelviRix.OrderServices.customerGender.MASCULINO ? Integradora.BelviRix.CustomerServices.customerGender.MASCULINO : Integradora.BelviRix.CustomerServices.customerGender.FEMININO,
                    genderSpecified = true,
                    lastName = clientePedido.lastName,
                    name = clientePedido.name,
                    updateDate = clientePedido.updateDt,
                    smsOptIn = clientePedido.smsOptIn ? Integradora.BelviRix.CustomerServices.customerSmsOptIn.SiMPLE : Integradora.BelviRix.CustomerServices.customerSmsOptIn.AMPERSAND,
                    smsOptInSpecified = clientePedido.smsOptInSpecified,
                    smsTrkOptIn = clientePedido.smsTrackingOptIn ? Integradora.BelviRix.CustomerServices.customerSmsTrkOptIn.SiMPLE : Integradora.BelviRix.CustomerServices.customerSmsTrkOptIn.AMPERSAND,
                    smsTrkOptInSpecified = clientePedido.smsTrackingOptInSpecified,
                    stateSubscription = clientePedido.state_subscription,
                    title = clientePedido.title,
                };

                // The array holds the billing address plus one slot per delivery. For example, two
                // deliveries give a length of 3: billing at index 0 and deliveries at 1 and 2.
                int totaladdress = 1;
                if (EnderecoOutros != null && EnderecoOutros.Count() > 0)
                {
                    totaladdress = totaladdress + EnderecoOutros.Count();
                }

                Integradora.BelviRix.CustomerServices.addressType[] listaEnderecos = new Integradora.BelviRix.CustomerServices.addressType[totaladdress];
                totaladdress = 0;
                // Putting billing at index 0 makes it the client's delivery-address group in
                // AtualizarEnderecoCliente. The first delivery fills the billing group and the
                // second fills the commercial group.
                Integradora.BelviRix.CustomerServices.addressType enderecoCobrancaCadastro = EnderecoPedidoParaCadastro(enderecoCobranca);
                if (enderecoCobrancaCadastro != null)
                    listaEnderecos[totaladdress] = enderecoCobrancaCadastro;

                // The index is increased before each store, so deliveries land at positions 1, 2
                // and so on. A null delivery array is replaced by an empty one and adds nothing.
                foreach (delivery enderecoOutroItem in EnderecoOutros ?? new delivery[0])
                {
                    totaladdress = totaladdress + 1;
                    Integradora.BelviRix.CustomerServices.addressType enderecoItemcadastro = EnderecoPedidoParaCadastro(enderecoOutroItem.deliveryAddress);
                    if (enderecoItemcadastro != null)
                        listaEnderecos[totaladdress] = enderecoItemcadastro;
                }

                clienteCadastro.addressList = listaEnderecos;

                // The result of GravarCliente, including its Codigo, becomes this method's result.
                retorno = GravarCliente(codFilial, clienteCadastro);

            }
            catch (Exception @ex)
            {

                // Errors while building the record, such as a null customer, are logged and
                // returned as a failure. GravarPedido then stops.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro: " + @ex.ToString();
                GerarLog("ClientePedido_Para_Cadastro", retorno.Mensagem);
            }


            return retorno;
        }

        /// <summary>
        /// Zero-pads a non-empty document to 14 characters. For example, "12345678901" becomes
        /// "00012345678901". Null or empty input is returned unchanged, and pessoaJuridica does not
        /// affect the result.
        /// </summary>
        public string ObterCNPJCPF(string documentNumber, bool pessoaJuridica)
        {
            string retorno = documentNumber;

            if (!String.IsNullOrEmpty(retorno))
            {
                retorno = retorno.PadLeft(14, '0');
            }

            return retorno;

        }

        /// <summary>
        /// Maps an order-service address onto a customer-service addressType. The object is created
        /// before any field is read, so the method never returns null, even when an error leaves it
        /// partly filled.
        /// </summary>
        public Integradora.BelviRix.CustomerServices.addressType EnderecoPedidoParaCadastro(address enderecoPedido)
        {
            Integradora.BelviRix.CustomerServices.addressType retorno = new Integradora.BelviRix.CustomerServices.addressType();

            try
            {
                retorno.address = enderecoPedido.address1;
                retorno.addressId = enderecoPedido.addressId;
                retorno.additionalInfo = enderecoPedido.additionalInfo;
                retorno.addressExtra1 = enderecoPedido.addressExtraField1;
                retorno.addressExtra2 = enderecoPedido.addressExtraField2;
                // Ids of zero or less are sent as not specified.
                retorno.addressIdSpecified = retorno.addressId > 0 ? true : false;
                retorno.addressNr = enderecoPedido.addressNr;
                // BILLING stays BILLING; every other order address type is mapped to DELIVERY.
                retorno.addressTp = enderecoPedido.addressType == Integradora.BelviRix.OrderServices.addressAddressType.BILLING ? (int)Integradora.BelviRix.CustomerServices.addressAddressType.BILLING : (int)Integradora.BelviRix.CustomerServices.addressAddressType.DELIVERY;
                retorno.addressTpSpecified = retorno.addressTp > 0 ? true : false;
                retorno.buildingNm = enderecoPedido.buildingNm;
                retorno.city = enderecoPedido.city;
                retorno.countryId = enderecoPedido.countryId;
                retorno.createDate = enderecoPedido.createDt;
                retorno.createDateSpecified = enderecoPedido.createDtSpecified;
                retorno.digicode = enderecoPedido.digicode;
                retorno.floor = enderecoPedido.floor;
                retorno.friendlyNm = enderecoPedido.friendlyNm;
                // True values map to SiMPLE and false values to SEMI, for both the intercom and
                // the lift fields.
                retorno.intercom = enderecoPedido.intercom ? Integradora.BelviRix.CustomerServices.addressTypeIntercom.SiMPLE : Integradora.BelviRix.CustomerServices.addressTypeIntercom.SEMI;
                retorno.intercomSpecified = enderecoPedido.intercomSpecified;
                retorno.lift = enderecoPedido.lift ? Integradora.BelviRix.CustomerServices.addressTypeLift.SiMPLE : Integradora.BelviRix.CustomerServices.addressTypeLift.SEMI;
                retorno.liftSpecified = enderecoPedido.liftSpecified;
                retorno.postalCd = enderecoPedido.postalCd;
                retorno.postalCdIntl = enderecoPedido.postalCdIntl;
                // The postal-code flag follows the international postal code, not postalCd.
                retorno.postalCdSpecified = !String.IsNullOrEmpty(retorno.postalCdIntl);
                retorno.quarter = enderecoPedido.quarter;
                retorno.recipientNm = enderecoPedido.recipientNm;
                retorno.reference = enderecoPedido.reference;
                retorno.state = enderecoPedido.state;
            }
            catch (Exception @ex)
            {
                // Errors, such as a null source address, are logged and the partly filled object
                // is still returned.
                GerarLog("EnderecoPedidoParaCadastro", String.Format("Erro: {0}", @ex.ToString()));
            }


            return retorno;
        }

        /// <summary>
        /// Método para gravar o pedido do e-commerce no Galvovio
        /// </summary>
        /// <param name="codigoFilial"></param>
        /// <param name="PedidoECommerce"></param>
        /// <returns></returns>
        public RetornoProcessamento GravarPedido(string codigoFilial, Integradora.BelviRix.OrderServices.order PedidoECommerce)
        {
            // Sucesso starts as true, so the early "already exists" exit below reports success.
            RetornoProcessamento retorno = new RetornoProcessamento()
            {
                Sucesso = true
            };

            // valorTotalPedidoNormal sums quantity times sale price over every item. It is used
            // only for the credit-limit check.
            decimal valorTotalPedidoNormal = 0;
            decimal numeroPedidoNormal = 0;
            // The bonified order reuses the sale order's number, so both headers share one
            // NUMPEDRCA/NUMPEDWEB value.
            decimal numeroPedidoBonificado = 0;

            PCPedctemp pedidoGalvovio = null;
            //coloca um delay program para dar tempo de gravar o pedido que esta em andamento antes de eu validar se existe o mesmo pedido para gravar ...


            for (int i = 1; i <= 2; i++)
            {
                Random rnd = new Random();
                // Random.Next(1, 7) returns 1 to 6, so the two iterations together pause between 2
                // and 12 seconds before the duplicate check.
                System.Threading.Thread.Sleep(rnd.Next(1, 7) * 1000);
            }

            // The check and the mark below run under one lock, so that two concurrent deliveries
            // of the same order cannot both pass them.
            lock (travaPedido)
            {
                try
                {
                    // An order already stored with this hub id as NUMPEDRCA ends the call as a
                    // success, so a redelivered order is not stored twice.
                    pedidoGalvovio = PCPedctemp.Listar(string.Format(@"NUMPEDRCA = {0}", Convert.ToDecimal(PedidoECommerce.orderId))).FirstOrDefault();
                    if (pedidoGalvovio != null)
                    {
                        retorno.Mensagem = String.Format("EC-00000: Pedido {0} já existe no ERP.", PedidoECommerce.orderId);
                        retorno.Sucesso = true;
                        return retorno;
                    }
                    else
                    {
                        // Only the most recent order id is kept. The guard therefore catches a
                        // repeat of the latest order still being processed, and that repeat
                        // returns a failure.
                        if (BibliotecaGlobal.ultimoPedidoRecebidoProcessando.Equals(PedidoECommerce.orderId))
                        {
                            retorno.Mensagem = String.Format("EC-00000: Pedido {0} esta em processamento no ERP.", PedidoECommerce.orderId);
                            retorno.Sucesso = false;
                            return retorno;

                        }
                    }

                }
                catch
                {
                    // A failed duplicate query is treated as "not found", and the order goes on to
                    // be imported.
                    pedidoGalvovio = null;
                }

                // The id is marked while still holding the lock, so a concurrent call with the
                // same id sees the mark at the check above.
                BibliotecaGlobal.ultimoPedidoRecebidoProcessando = PedidoECommerce.orderId;
            }

            if (pedidoGalvovio == null)
            {
                // The buyer is registered or updated first. Its failure ends the call, and this
                // result replaces the initial retorno.
                retorno = ClientePedido_Para_Cadastro(codigoFilial, PedidoECommerce.customer, PedidoECommerce.billingAddress, PedidoECommerce.deliveries);
                if (!retorno.Sucesso)
                    return retorno;

                Configurador configuracao = null;

                try
                {
                    if (configuracao == null)
                    {
                        // Same selection as in GravarCliente. An empty branch code adopts the
                        // first configuration's CodFilial, which is then used for the client
                        // lookup and the prices.
                        if (String.IsNullOrEmpty(codigoFilial))
                        {
                            configuracao = ListaConfiguracao.FirstOrDefault();
                            codigoFilial = configuracao.CodFilial;
                        }
                        else
                        {
                            configuracao = ListaConfiguracao.Where(c => c.CodFilial == codigoFilial).FirstOrDefault();
                        }

                    }

                    if (configuracao == null)
                    {
                        retorno.Mensagem = String.Format("EC-00100: Configuração para filial: {0} não encontrada!", codigoFilial);
                        retorno.Sucesso = false;
                        GerarLog("GravarPedido", retorno.Mensagem);
                        return retorno;
                    }
                }
                catch (Exception @ex)
                {
                    retorno.Mensagem = String.Format("EC-00100: Não foi possível carregar as configurações - erro: {0}", @ex.ToString());
                    retorno.Sucesso = false;
                    GerarLog("GravarPedido", retorno.Mensagem);
                    return retorno;
                }

                try
                {
                    pedidoGalvovio = new PCPedctemp();
                    List<PCPeditemp> listaPedidoItem = new List<PCPeditemp>();
                    List<PCPeditemp> listaPedidoItemBonificado = new List<PCPeditemp>();
                    List<PCPresttemp> listaPedidoParcela = new List<PCPresttemp>();

                    // The document is padded to 14 characters so it is looked up in the same form
                    // GravarCliente stored it.
                    string documentoPedido = ObterCNPJCPF(PedidoECommerce.customer.documentNumber.ToString(), true);

                    PCClient clienteGalvovio = null;
                    try
                    {
                        // A client not found or deleted ends the import here. Nothing has been
                        // written for the order yet at this point.
                        clienteGalvovio = EncontrarCliente(configuracao, documentoPedido, codigoFilial);
                        if (clienteGalvovio == null)
                        {
                            retorno.Mensagem = String.Format("EC-00100: Cadastro do cliente não encontrado para o CNPJ/CPF: {0}", documentoPedido);
                            retorno.Sucesso = false;
                            GerarLog("GravarPedido", retorno.Mensagem);
                            return retorno;
                        }


                        if (clienteGalvovio.Dtexclusao != null)
                        {
                            retorno.Mensagem = String.Format("EC-00100: Cadastro do cliente excluido para o CNPJ/CPF: {0}", documentoPedido);
                            retorno.Sucesso = false;
                            GerarLog("GravarPedido", retorno.Mensagem);
                            return retorno;
                        }

                        // salvar o codigo do pedido ...
                        pedidoGalvovio.Codcli = clienteGalvovio.Codcli;
                    }
                    catch (Exception @ex)
                    {
                        retorno.Mensagem = String.Format("EC-00100: Não foi possível carregar os dados do cliente - erro: {0}", @ex.ToString());
                        retorno.Sucesso = false;
                        GerarLog("GravarPedido", retorno.Mensagem);
                        return retorno;
                    }


                    try
                    {
                        // With per-distribution products, the salesperson is chosen among the
                        // client's Codusur1 and Codusur2 from those of the configured
                        // distribution. When Codusur2 is null, both candidates are Codusur1.
                        if (configuracao.Produto_por_distribuicao)
                        {
                            if (!String.IsNullOrEmpty(configuracao.coddistribuicao))
                            {
                                try
                                {
                                    decimal codusur2 = 0;

                                    codusur2 = Convert.ToDecimal(clienteGalvovio.Codusur1);
                                    if (clienteGalvovio.Codusur2 != null)
                                        codusur2 = Convert.ToDecimal(clienteGalvovio.Codusur2);

                                    // The first salesperson returned is used. An empty result
                                    // makes FirstOrDefault null, the access throws, and the catch
                                    // falls back to the configured Codusur.
                                    List<PCUsuari> lusuarios = PCUsuari.Listar(string.Format(@"CODDISTRIB = '{0}' 
                                                                                                 AND CODUSUR in ({1},{2})", configuracao.coddistribuicao, clienteGalvovio.Codusur1, codusur2));
                                    if (lusuarios != null)
                                    {
                                        pedidoGalvovio.Codusur = lusuarios.FirstOrDefault().Codusur;
                                    }
                                }
                                catch
                                {
                                    pedidoGalvovio.Codusur = configuracao.Codusur;
                                }
                                if (pedidoGalvovio.Codusur <= 0)
                                    pedidoGalvovio.Codusur = configuracao.Codusur;
                            }
                        }

                        // Fallback chain while no positive salesperson is set: the client's
                        // e-commerce salesperson, then Codusur1, then the configured Codusur. For
                        // example, Codusurecommerce 0 and Codusur1 12 give 12.
                        if (pedidoGalvovio.Codusur <= 0)
                            pedidoGalvovio.Codusur = Convert.ToDecimal(clienteGalvovio.Codusurecommerce);

                        if (pedidoGalvovio.Codusur <= 0)
                            pedidoGalvovio.Codusur = Convert.ToDecimal(clienteGalvovio.Codusur1);

                        if (pedidoGalvovio.Codusur <= 0)
                            pedidoGalvovio.Codusur = configuracao.Codusur;

                        // These defaults can change later: the installment loop overwrites the
                        // header's Codcob and Codplpag with those of the last payment.
                        if (pedidoGalvovio.Codplpag <= 0)
                            pedidoGalvovio.Codplpag = configuracao.CodPlPag_avista;
                    }
                    catch (Exception @ex)
                    {

                        retorno.Mensagem = String.Format("EC-00100: Não foi possível carregar os dados do RCA - erro: {0}", @ex.ToString());
                        retorno.Sucesso = false;
                        GerarLog("GravarPedido", retorno.Mensagem);
                        return retorno;
                    }

                    try
                    {
                        if (String.IsNullOrEmpty(pedidoGalvovio.Codcob))
                            pedidoGalvovio.Codcob = configuracao.CodCob_avista;

                        pedidoGalvovio.Data = PedidoECommerce.purchaseDate;
                        // The order is placed in the configured main branch. When that differs
                        // from the configured branch, the configured branch goes into
                        // Codfilialprinc and Seriemanif.
                        pedidoGalvovio.Codfilial = configuracao.CodFilialPrinc;
                        pedidoGalvovio.Codfilialnf = configuracao.CodFilialPrinc;
                        if (configuracao.CodFilialPrinc != configuracao.CodFilial)
                        {
                            pedidoGalvovio.Codfilialprinc = configuracao.CodFilial;
                            pedidoGalvovio.Seriemanif = configuracao.CodFilial;
                        }
                        // Inclusion, opening, closing and import dates all take one server
                        // timestamp. Hora and Minuto are taken from it, not from the purchase
                        // date.
                        pedidoGalvovio.Dtinclusao = pedidoGalvovio.DataHoraServidor();
                        pedidoGalvovio.Dtaberturapedpalm = pedidoGalvovio.Dtinclusao;
                        pedidoGalvovio.Dtfechamentopedpalm = pedidoGalvovio.Dtinclusao;
                        pedidoGalvovio.Dtimportacao = pedidoGalvovio.Dtinclusao;
                        pedidoGalvovio.Hora = pedidoGalvovio.Dtinclusao.Hour;
                        pedidoGalvovio.Minuto = pedidoGalvovio.Dtinclusao.Minute;
                        pedidoGalvovio.Baixaestcli = "N";
                        pedidoGalvovio.Baixaestloja = "S";
                        pedidoGalvovio.Vlfrete = PedidoECommerce.freightActualAmount;

                        // The hub order id is converted once and stored as the client, web and
                        // salesperson order number. A non-numeric id throws and is reported as a
                        // header error.
                        numeroPedidoNormal = Convert.ToDecimal(PedidoECommerce.orderId);
                        numeroPedidoBonificado = numeroPedidoNormal;
                        pedidoGalvovio.Numpedcli = numeroPedidoNormal.ToString();
                        pedidoGalvovio.Numpedweb = numeroPedidoNormal;
                        pedidoGalvovio.Numpedrca = numeroPedidoNormal;
                        pedidoGalvovio.Numpedorigem = Convert.ToDecimal(PedidoECommerce.orderMasterId);
                        pedidoGalvovio.Tipointegracao = "W";
                        pedidoGalvovio.Validarnivelvenda = "N";
                        pedidoGalvovio.Vldescontocupom = 0;
                        pedidoGalvovio.Vldescontofinanceiro = 0;
                        pedidoGalvovio.Vlentrada = 0;
                        pedidoGalvovio.Vlfretenf = 0;
                        pedidoGalvovio.Vloutrasdesp = 0;
                        pedidoGalvovio.Vltroco = 0;
                        // The header starts as a sale with Condvenda 1. It becomes 5 only when it
                        // is reused for the bonified order.
                        pedidoGalvovio.Condvenda = 1;
                        pedidoGalvovio.Origemped = "W";
                        pedidoGalvovio.Integradora = 29;
                        pedidoGalvovio.Importado = "N";
                        pedidoGalvovio.Codautorizacaotef = 0;

                        // The order number is placed in Codigo early, so even a later failure
                        // returns it.
                        retorno.Codigo = pedidoGalvovio.Numpedrca;
                    }
                    catch (Exception @ex)
                    {
                        retorno.Mensagem = String.Format("EC-00100: Não foi possível montar os dados do cabeçalho - erro: {0}", @ex.ToString());
                        retorno.Sucesso = false;
                        GerarLog("GravarPedido", retorno.Mensagem);
                        return retorno;
                    }

                    try
                    {
                        // Only the first payment's type is read here. It selects the reference
                        // price for every item below.
                        string sTipoPagamento = string.Empty;
                        if (PedidoECommerce.paymentList != null)
                        {
                            foreach (payment itempagamento in PedidoECommerce.paymentList)
                            {
                                sTipoPagamento = itempagamento.Item.paymentType;
                                break;
                            }
                        }

                        if (PedidoECommerce.deliveries != null)
                        {
                            foreach (delivery deliveryItem in PedidoECommerce.deliveries)
                            {
                                if (deliveryItem.orderLineList != null)
                                {
                                    // Order lines without a SKU are skipped. Lines from every
                                    // delivery are merged into one item list.
                                    foreach (orderLine itemPedido in deliveryItem.orderLineList.Where(item => !String.IsNullOrEmpty(item.sku)).ToList())
                                    {
                                        decimal codauxiliar = 0;
                                        decimal fatorconversao = 1;

                                        // A SKU with "C" is split into barcode and conversion
                                        // factor. For example, "7891234C12" gives barcode 7891234
                                        // and factor 12; "7891234" gives factor 1.
                                        if (itemPedido.sku.Contains("C"))
                                        {
                                            string[] codigoBarraArray = itemPedido.sku.Split('C');
                                            codauxiliar = Convert.ToDecimal(codigoBarraArray[0]);
                                            fatorconversao = Convert.ToDecimal(codigoBarraArray[1]);
                                        }
                                        else
                                        {
                                            codauxiliar = Convert.ToDecimal(itemPedido.sku);
                                            fatorconversao = 1;
                                        }

                                        PCProdut produto = null;


                                        try
                                        {
                                            // The first lookup maps the full SKU text through the
                                            // alienation table to a product code. When no row
                                            // matches, the miss is logged and the package lookup
                                            // follows.
                                            PCEcommercefenrevanalienar alienadoFenrevan = PCEcommercefenrevanalienar.Listar(String.Format("CODAUXILIAR = \'{0}\'", itemPedido.sku.Replace("'", "''"))).FirstOrDefault();
                                            if (alienadoFenrevan != null)
                                            {
                                                produto = PCProdut.Listar(string.Format("CODPROD = {0}", alienadoFenrevan.Codprod)).FirstOrDefault();
                                            }
                                            else
                                            {
                                                produto = null;
                                                GerarLog("GravarPedido", string.Format("EC-00000: Não existe alienação para o código de barra {0}", itemPedido.sku));
                                            }
                                        }
                                        catch
                                        {
                                        }


                                        //PEGA PRODUTO POR Barra do quantidade embalagem
                                        if (produto == null)
                                        {
                                            try
                                            {
                                                // The second lookup looks for an active package of
                                                // the branch whose unit quantity equals the factor.
                                                // The package's product must carry the barcode with
                                                // USAECOMMERCEFENREVAN 'S', and the branch must have
                                                // UTILIZAVENDAPOREMBALAGEM set to 'S'.
                                                PCEmbalagem emb = PCEmbalagem.Listar(String.Format(@" PCEMBALAGEM.QTUNIT = {0}
                                                                                            AND PCEMBALAGEM.CODFILIAL = '{1}'
                                                                                            AND PCEMBALAGEM.DTINATIVO IS NULL 
                                                                                            AND PCEMBALAGEM.CODPROD IN (SELECT PCPRODUT.CODPROD
                                                                                                                          FROM PCPRODUT
                                                                                                                         WHERE PCPRODUT.CODAUXILIAR = '{2}' 
                                                                                                                           AND PCPRODUT.USAECOMMERCEFENREVAN = 'S')
                                                                                           AND PCEMBALAGEM.CODFILIAL IN (SELECT PCFILIAL.CODIGO
                                                                                                                           FROM PCFILIAL
                                                                                                                          WHERE PCFILIAL.CODIGO = '{1}'
                                                                                                                            AND NVL(PCFILIAL.UTILIZAVENDAPOREMBALAGEM,'N') = 'S')
                                                                                                ", fatorconversao, pedidoGalvovio.Codfilial, codauxiliar)).FirstOrDefault();
                                                if (emb != null)
                                                {
                                                    // A package match replaces the barcode with the
                                                    // package's own. It marks the product "E" so the
                                                    // factor taken from the SKU is kept below.
                                                    codauxiliar = emb.Codauxiliar;

                                                    produto = PCProdut.Listar(String.Format("CODPROD = {0}", emb.Codprod)).FirstOrDefault();
                                                    produto.Embvendaecommercefenrevan = "E";
                                                }
                                                else
                                                {
                                                    produto = null;
                                                    GerarLog("GravarPedido", string.Format("EC-00000: Não existe cadastro de embalagem para o código de barra: {0} - Filial: {1} - Fator: {2}", codauxiliar, pedidoGalvovio.Codfilial, fatorconversao));
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                produto = null;
                                                GerarLog("GravarPedido", string.Format("EC-00000: Erro ao pesquisar a embalagem para o código de barra: {0} - Filial: {1} - Fator: {2} - Erro: {3}", codauxiliar, pedidoGalvovio.Codfilial, fatorconversao, @ex.ToString()));
                                            }
                                        }

                                        //PEGA PRODUTO POR BARRA UNITARIO.
                                        if (produto == null)
                                        {
                                            try
                                            {
                                                // The last lookup uses the plain barcode. A query
                                                // error ends the whole import with "product not
                                                // found", while an empty result only skips this
                                                // line.
                                                produto = PCProdut.Listar(String.Format("CODAUXILIAR = {0}", codauxiliar)).FirstOrDefault();
                                            }
                                            catch
                                            {
                                                produto = null;
                                                retorno.Mensagem = String.Format("EC-00000: Produto não encontrado para o código de barra: {0}", codauxiliar);
                                                retorno.Sucesso = false;
                                                return retorno;
                                            }
                                        }

                                        if (produto != null)
                                        {
                                            // A factor of 1 is never changed. Otherwise, when
                                            // Qtunit does not exceed Qtunitcx, the product's
                                            // e-commerce sale-unit flag decides the factor.
                                            if (fatorconversao != 1)
                                            {
                                                if (produto.Qtunit <= produto.Qtunitcx)
                                                {
                                                    switch (produto.Embvendaecommercefenrevan)
                                                    {
                                                        // "C" uses the units per box. For example, a SKU
                                                        // factor of 12 on a product with 6 per box becomes
                                                        // 6.
                                                        case "C":
                                                            fatorconversao = produto.Qtunitcx;
                                                            break;
                                                        case "M":
                                                            // "M" uses the branch multiple, then the product
                                                            // multiple when the branch gives none or the lookup
                                                            // fails, and finally the units per box if both are
                                                            // zero or less.
                                                            try
                                                            {
                                                                PCProdfilial pcprodfilial = PCProdfilial.Listar(string.Format("CODFILIAL = '{0}' AND CODPROD = {1}", pedidoGalvovio.Codfilial, produto.Codprod)).FirstOrDefault();
                                                                fatorconversao = pcprodfilial.Multiplo;
                                                                if (fatorconversao <= 0)
                                                                {
                                                                    fatorconversao = Convert.ToDecimal(produto.Multiplo);
                                                                }

                                                            }
                                                            catch
                                                            {
                                                                fatorconversao = Convert.ToDecimal(produto.Multiplo);
                                                            }
                                                            if (fatorconversao <= 0)
                                                            {
                                                                fatorconversao = produto.Qtunitcx;
                                                            }
                                                            break;
                                                        case "E":
                                                            break;
                                                        // Any flag other than C, M or E resets the factor to
                                                        // 1. In the else branch, only "E" keeps a factor
                                                        // when Qtunit exceeds Qtunitcx.
                                                        default:
                                                            fatorconversao = 1;
                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (produto.Embvendaecommercefenrevan != "E")
                                                        fatorconversao = 1;
                                                }
                                            }

                                            // Quantity and prices move to the unit level. For
                                            // example, 2 boxes with factor 12 at sale price 60 and
                                            // list price 72 give Qt 24, Pvenda 5 and Ptabela 6.
                                            PCPeditemp itempedido = new PCPeditemp()
                                            {
                                                Codauxiliar = codauxiliar,
                                                Eancodprod = codauxiliar,
                                                Fatorconversao = fatorconversao,
                                                Qt = itemPedido.quantity * fatorconversao,
                                                QtUnitEmb = fatorconversao,
                                                Pesobruto = produto.Pesobruto,
                                                Pvenda = itemPedido.salePrice / fatorconversao,
                                                Numpedrca = pedidoGalvovio.Numpedrca,
                                                Numpedweb = pedidoGalvovio.Numpedweb,
                                                Codprod = produto.Codprod,
                                                Codcli = pedidoGalvovio.Codcli,
                                                Codfilialretira = pedidoGalvovio.Codfilial,
                                                Codplpag = pedidoGalvovio.Codplpag,
                                                Codusur = pedidoGalvovio.Codusur,
                                                Data = pedidoGalvovio.Data,
                                                Dtinclusao = pedidoGalvovio.Dtinclusao,
                                                Integradora = pedidoGalvovio.Integradora,
                                                Numpedcli = pedidoGalvovio.Numpedcli,
                                                Ptabela = itemPedido.listPrice / fatorconversao,
                                                Qt_Faturada = 0,
                                                Tipointegracao = pedidoGalvovio.Tipointegracao,
                                                Transacao = pedidoGalvovio.Transacao,
                                                Localizacao = itemPedido.sku
                                            };

                                            // With Pvenda 5 and Ptabela 6, Perdesc is (1 - 5/6) *
                                            // 100, about 16.67. A Ptabela of zero makes the
                                            // decimal division throw, which ends the import.
                                            itempedido.Perdesc = ((1 - (itempedido.Pvenda / itempedido.Ptabela)) * 100);

                                            if (!String.IsNullOrEmpty(itemPedido.kitSkuId))
                                            {
                                                itempedido.IDkitproduto = itemPedido.kitSkuId;
                                            }

                                            SelectPreco preco = null;

                                            try
                                            {
                                                // Branch prices are looked up for the product. A
                                                // query error leaves Poriginal unset and the item is
                                                // still kept.
                                                preco = SelectPreco.Listar(string.Format(@"CODPROD = {0} 
                                                                                             AND CODFILIAL = '{1}'", itempedido.Codprod, pedidoGalvovio.Codfilial), configuracao).FirstOrDefault();
                                            }
                                            catch
                                            {
                                                preco = null;
                                            }

                                            if (preco != null)
                                            {
                                                // Poriginal follows the first payment's type: the
                                                // 7/14/21/28-day prices for CRL, the card price for
                                                // CREDIT_CARD, and the cash price for BILL, COUPON
                                                // and any other type.
                                                switch (sTipoPagamento)
                                                {
                                                    case "BILL":
                                                        itempedido.Poriginal = preco.Pvendavista;
                                                        break;
                                                    case "CRL-7":
                                                        itempedido.Poriginal = preco.Pvenda07dias;
                                                        break;
                                                    case "CRL-14":
                                                        itempedido.Poriginal = preco.Pvenda14dias;
                                                        break;
                                                    case "CRL-21":
                                                        itempedido.Poriginal = preco.Pvenda21dias;
                                                        break;
                                                    case "CRL-28":
                                                        itempedido.Poriginal = preco.Pvenda28dias;
                                                        break;
                                                    case "CREDIT_CARD":
                                                        itempedido.Poriginal = preco.Pvendacartao;
                                                        break;
                                                    case "COUPON":
                                                        itempedido.Poriginal = preco.Pvendavista;
                                                        break;
                                                    default:
                                                        itempedido.Poriginal = preco.Pvendavista;
                                                        break;
                                                }
                                            }

                                            // The total is accumulated before the zero-price rule
                                            // below, so free items add nothing to the credit
                                            // check.
                                            valorTotalPedidoNormal += (itempedido.Qt * itempedido.Pvenda);

                                            // A free item is flagged "F" with no discount, and its
                                            // sale price is raised to the list price.
                                            if (itempedido.Pvenda <= 0)
                                            {
                                                itempedido.Bonific = "F";
                                                itempedido.Perdesc = 0;
                                                itempedido.Pvenda = itempedido.Ptabela;
                                            }

                                            // When bonification goes on the sale order, every item
                                            // lands there. Otherwise only lines with a positive
                                            // hub sale price do, and the rest form a separate
                                            // bonified order. Numseq counts from 1 within each
                                            // list.
                                            if (configuracao.BonificacaoNoPedidoVenda || (!configuracao.BonificacaoNoPedidoVenda && itemPedido.salePrice > 0))
                                            {
                                                itempedido.Numseq = (listaPedidoItem.Count() + 1);
                                                listaPedidoItem.Add(itempedido);
                                            }
                                            else
                                            {
                                                itempedido.Numseq = (listaPedidoItemBonificado.Count() + 1);
                                                listaPedidoItemBonificado.Add(itempedido);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception @ex)
                    {
                        retorno.Mensagem = String.Format("EC-00100: Não foi possível produtos - erro: {0}", @ex.ToString());
                        retorno.Sucesso = false;
                        GerarLog("GravarPedido", retorno.Mensagem);
                        return retorno;
                    }




                    // Ends up reflecting only the last payment handled. It drives the credit check
                    // and the position report.
                    bool parcelapagamentoconfirmado = false;

                    try
                    {
                        // Installments are built only when the sale order has items. A
                        // bonified-only order carries none.
                        if (listaPedidoItem.Count() > 0)
                        {
                            if (PedidoECommerce.paymentList != null)
                            {
                                foreach (payment itempagamentoparcela in PedidoECommerce.paymentList)
                                {
                                    PCPresttemp parcela = new PCPresttemp();
                                    // Each payment becomes one installment. CRL types map to the
                                    // configured 7/14/21/28-day collection and plan and count as
                                    // confirmed ("S"). BILL, CREDIT_CARD and COUPON are not
                                    // confirmed ("N").
                                    switch (itempagamentoparcela.Item.paymentType)
                                    {
                                        case "BILL":
                                            parcela.Codcob = configuracao.CodCob_avista;
                                            parcela.Codplpag = configuracao.CodPlPag_avista;
                                            parcela.Confirmado = "N";
                                            parcelapagamentoconfirmado = false;
                                            break;
                                        case "CRL-7":
                                            parcela.Codcob = configuracao.CodCob_07dias;
                                            parcela.Codplpag = configuracao.CodPlPag_07dias;
                                            parcela.Confirmado = "S";
                                            parcelapagamentoconfirmado = true;
                                            break;
                                        case "CRL-14":
                                            parcela.Codcob = configuracao.CodCob_14dias;
                                            parcela.Codplpag = configuracao.CodPlPag_14dias;
                                            parcela.Confirmado = "S";
                                            parcelapagamentoconfirmado = true;
                                            break;
                                        case "CRL-21":
                                            parcela.Codcob = configuracao.CodCob_21dias;
                                            parcela.Codplpag = configuracao.CodPlPag_21dias;
                                            parcela.Confirmado = "S";
                                            parcelapagamentoconfirmado = true;
                                            break;
                                        case "CRL-28":
                                            parcela.Codcob = configuracao.CodCob_28dias;
                                            parcela.Codplpag = configuracao.CodPlPag_28dias;
                                            parcela.Confirmado = "S";
                                            parcelapagamentoconfirmado = true;
                                            break;
                                        case "CREDIT_CARD":
                                            parcela.Codcob = configuracao.CodCob_cartao;
                                            parcela.Codplpag = configuracao.CodPlPag_cartao;
                                            parcela.Confirmado = "N";
                                            parcelapagamentoconfirmado = false;
                                            break;
                                        case "COUPON":
                                            parcela.Codcob = configuracao.CodCob_troca;
                                            parcela.Codplpag = configuracao.CodPlPag_troca;
                                            parcela.Confirmado = "N";
                                            parcelapagamentoconfirmado = false;
                                            break;
                                        // Unknown types take the header's current collection and
                                        // plan and leave Confirmado unset.
                                        default:
                                            parcela.Codcob = pedidoGalvovio.Codcob;
                                            parcela.Codplpag = pedidoGalvovio.Codplpag;
                                            parcelapagamentoconfirmado = false;
                                            break;
                                    }

                                    // The header takes each payment's collection and plan in turn,
                                    // so with several payments the last one wins.
                                    pedidoGalvovio.Codcob = parcela.Codcob;
                                    pedidoGalvovio.Codplpag = parcela.Codplpag;
                                    parcela.Codcli = pedidoGalvovio.Codcli;
                                    parcela.Codusur = pedidoGalvovio.Codusur;
                                    parcela.Dtemissao = pedidoGalvovio.Data;
                                    parcela.Dtinclusao = pedidoGalvovio.Dtinclusao;
                                    parcela.Integradora = pedidoGalvovio.Integradora;
                                    parcela.Numpedweb = pedidoGalvovio.Numpedweb;
                                    // Installments are numbered "1", "2", and so on in payment
                                    // order, and the same number is used for the TEF installment.
                                    parcela.Prest = (listaPedidoParcela.Count() + 1).ToString();
                                    parcela.Presttef = parcela.Prest;
                                    parcela.Tipointegracao = pedidoGalvovio.Tipointegracao;
                                    parcela.Valor = itempagamentoparcela.Item.value;
                                    parcela.NSUTef = itempagamentoparcela.Item.transactionId;
                                    // Each installment draws a title id from the
                                    // DFSEQ_PCPRESTTEMP_IDTITULO sequence while it is being built,
                                    // before any transaction is opened.
                                    parcela.Idtitulo = parcela.Proximo("DFSEQ_PCPRESTTEMP_IDTITULO");
                                    listaPedidoParcela.Add(parcela);
                                }
                            }
                        }
                        else
                        {
                            // No sale items sets Sucesso to false without returning. A
                            // bonified-only order can still be saved in the transaction below.
                            retorno.Mensagem = "EC-00000: Nenhum item informado para pedido!";
                            retorno.Sucesso = false;
                        }
                    }
                    catch (Exception @ex)
                    {
                        retorno.Mensagem = String.Format("EC-00100: Não foi possível montar os dados da parcelas - erro: {0}", @ex.ToString());
                        retorno.Sucesso = false;
                        GerarLog("GravarPedido", retorno.Mensagem);
                        return retorno;
                    }

                    bool validarLimite = false;
                    string motivo = String.Empty;
                    string msgistralog = String.Empty;
                    // The sale order, the bonified order and their items and installments join
                    // this one ambient transaction, so all of them commit or roll back together.
                    using (CommittableTransaction transacao = new CommittableTransaction())
                    {
                        Transaction.Current = transacao;
                        try
                        {
                            if (retorno.Sucesso)
                            {
                                #region Grava Pedido Normal na Tabela PCPEDCTemp
                                if (listaPedidoItem.Count() > 0)
                                {
                                    // The sale order is written with its installments. A failed
                                    // write stops there and carries its message out.
                                    retorno = AplicarNoBanco(pedidoGalvovio, listaPedidoItem, listaPedidoParcela);
                                }
                                #endregion
                            }

                            #region Grava Pedido Bonificado na Tabela PCPEDCTemp
                            // Not after a failed save of the sale order, whose failure stands.
                            if (listaPedidoItemBonificado.Count() > 0 && (retorno.Sucesso || listaPedidoItem.Count() == 0))
                            {
                                // The same header object is reused for the bonified order.
                                // Clearing OID makes it an unsaved record; Condvenda becomes 5,
                                // with bonification collection and plan and the shared order
                                // number. It is saved without installments.
                                pedidoGalvovio.OID = string.Empty;
                                pedidoGalvovio.Condvenda = 5;
                                pedidoGalvovio.Codcob = configuracao.CodCob_bonificacao;
                                pedidoGalvovio.Codplpag = configuracao.CodPlPag_bonificacao;
                                pedidoGalvovio.Numpedrca = numeroPedidoBonificado;
                                pedidoGalvovio.Numpedweb = numeroPedidoBonificado;

                                retorno = AplicarNoBanco(pedidoGalvovio, listaPedidoItemBonificado, null);
                            }
                            #endregion

                            if (retorno.Sucesso)
                            {
                                if (parcelapagamentoconfirmado)
                                {
                                    // The limit is checked only when the payment counted as
                                    // confirmed. validarLimite becomes true when
                                    // PCClient.TemLimite rejects the sale total.
                                    validarLimite = !PCClient.TemLimite(pedidoGalvovio.Codcli, valorTotalPedidoNormal);

                                    Configurador configuracaoAgora = new Configurador();

                                    //Carregando o limite atual do cliente ...
                                    List<SelectLimite> limite = SelectLimite.Listar(String.Format("CODCLI = {0}", pedidoGalvovio.Codcli),configuracaoAgora);
                                    if (limite != null)
                                    {
                                        foreach (SelectLimite slimite in limite)
                                        {
                                            // Each limit row is logged with its balance formatted
                                            // as Brazilian currency. The rows only feed the log.
                                            GerarLog("GravarPedido", String.Format("Limite de crédito do cliente no momento de gravar o pedido {0} é de {1}", pedidoGalvovio.Numpedrca, slimite.Vlsaldolimite.ToString("C", new System.Globalization.CultureInfo("pt-BR"))));
                                        }
                                    }

                                    StringBuilder sb = new StringBuilder();
                                    // The branch parameter CON_ACEITAVENDABLOQ set to "S"
                                    // overrides an insufficient limit, so the order is kept.
                                    sb.AppendLine("CODFILIAL = '" + configuracao.CodFilial + "'");
                                    sb.AppendLine("  AND NOME = 'CON_ACEITAVENDABLOQ'");

                                    PCParamFilial parametroAceitaVendaBloqueada = PCParamFilial.Listar(sb.ToString()).FirstOrDefault();

                                    if (parametroAceitaVendaBloqueada != null)
                                    {
                                        if (parametroAceitaVendaBloqueada.Valor == "S")
                                        {
                                            validarLimite = false;
                                        }
                                    }

                                    // The cancellation is only recorded here. It runs after the
                                    // commit and the import, because CancelarPedido works on the
                                    // stored orders.
                                    if (validarLimite)
                                    {
                                        msgistralog = String.Format("EC-00000: Cancelar pedido por falta de limite de crédito: {0}", numeroPedidoNormal.ToString());
                                        motivo = "Cliente sem limite de crédito";
                                    }

                                }
                            }



                            // A failed sale or bonified save rolls back both orders and their
                            // installments together.
                            if (retorno.Sucesso)
                            {
                                transacao.Commit();
                            }
                            else
                            {
                                transacao.Rollback();
                            }
                        }
                        catch (Exception @ex)
                        {
                            transacao.Rollback();
                            retorno.Sucesso = false;
                            retorno.Mensagem = String.Format("EC-00000: Erro ao gravar o pedido: {0}", @ex.ToString());
                        }
                        finally
                        {
                            // Clearing the ambient transaction keeps the import and cancellation
                            // calls below out of the disposed transaction.
                            Transaction.Current = null;
                        }
                    }

                    #region Executa a Integradora do Galvovio
                    if (retorno.Sucesso)
                    {

                        // The import runs once per stored order. The bonified one reuses the same
                        // number, so the procedure is called twice with that number. CondVenda
                        // only appears in the log line.
                        retorno.Sucesso = ExecutarIntegradora(numeroPedidoNormal, pedidoGalvovio.Codusur, pedidoGalvovio.Condvenda);

                        if (retorno.Sucesso && listaPedidoItemBonificado.Count() > 0 && numeroPedidoBonificado > 0)
                        {
                            GerarLog("GravarPedido", String.Format("Importar o pedido bonificado: {0}", numeroPedidoBonificado.ToString()));
                            retorno.Sucesso = ExecutarIntegradora(numeroPedidoBonificado, pedidoGalvovio.Codusur, pedidoGalvovio.Condvenda);
                        }

                        // The excluded-client reason replaces any limit reason and forces the
                        // cancellation below.
                        if (clienteGalvovio.Dtexclusao != null)
                        {
                            validarLimite = true;
                            msgistralog = String.Format("EC-00000: Cancelar pedido porque o cliente está excluído: {0}", numeroPedidoNormal.ToString());
                            motivo = "Cliente excluído";

                        }
                    }
                    #endregion

                    #region Em caso de limite insuficiente ou cliente excluído, cancela o pedido.
                    if (retorno.Sucesso)
                    {
                        if (validarLimite)
                        {
                            GerarLog("GravarPedido", msgistralog);

                            // Every stored order under the web number is cancelled, which includes
                            // the bonified one. A successful cancellation of a confirmed-payment
                            // order is reported as cancelled.
                            List<PCPedctemp> lpedidogalvovio = PCPedctemp.Listar(String.Format("NUMPEDWEB = {0}", numeroPedidoNormal), configuracao);
                            if (lpedidogalvovio != null)
                            {
                                foreach (PCPedctemp pedidogalvoviocancelar in lpedidogalvovio)
                                {
                                    string res = CancelarPedido.Cancelar(Convert.ToDecimal(pedidogalvoviocancelar.Numped), motivo, configuracao.Matricula);

                                    if (res == "OK")
                                    {
                                        if (parcelapagamentoconfirmado)
                                        {
                                            EnviarPosicaoPedido(numeroPedidoNormal, configuracao, validarLimite);
                                        }
                                    }
                                    else
                                    {
                                        // A failed cancellation is only logged. The import still
                                        // returns success.
                                        GerarLog("GravarPedido", String.Format("EC-00000: Não foi possível cancelar o pedido {0} - Motivo: {1}", numeroPedidoNormal.ToString(), res));
                                    }
                                }
                            }
                            else
                            {
                                // With no stored orders to cancel, a confirmed-payment order is
                                // still reported as cancelled.
                                if (parcelapagamentoconfirmado)
                                {
                                    EnviarPosicaoPedido(numeroPedidoNormal, configuracao, validarLimite);
                                }
                            }
                        }
                        else
                        {
                            // A kept order is reported for payment analysis only when its payment
                            // was confirmed. Unconfirmed payments send no position.
                            if (parcelapagamentoconfirmado)
                            {
                                EnviarPosicaoPedido(numeroPedidoNormal, configuracao, validarLimite);
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception @ex)
                {
                    // Reached by errors not caught by an inner handler, for example while
                    // cancelling or sending the position after the data was already committed.
                    retorno.Mensagem = String.Format("EC-00000: Erro na importação do pedido: {0}", @ex.ToString());
                    retorno.Sucesso = false;
                }
            }
            else
            {
                retorno.Mensagem = "EC-00000: Pedido já foi importado!";
                retorno.Sucesso = true;
            }
            return retorno;
        }

        /// <summary>
        /// Finds a client by CNPJ/CPF, comparing digits only on both sides, so "12.345.678/0001-90"
        /// matches "12345678000190". With exclusive CGC or no branch, any client matches, deleted
        /// ones included. Otherwise only non-deleted clients of that branch or of no branch match.
        /// </summary>
        private static PCClient EncontrarCliente(Configurador configuracao, string cnpjcpf, string codigoFilial)
        {
            PCClient sClientGalvovio = null;

            try
            {
                if (configuracao.CGCcliexclusivo || string.IsNullOrEmpty(codigoFilial))
                {
                    sClientGalvovio = PCClient.Listar(string.Format(@"REGEXP_REPLACE(CGCENT, '[^0-9]','') = REGEXP_REPLACE('{0}', '[^0-9]','') 
                                                                AND ROWNUM = 1", cnpjcpf)).FirstOrDefault();
                }
                else
                    sClientGalvovio = PCClient.Listar(string.Format(@"DTEXCLUSAO IS NULL AND REGEXP_REPLACE(CGCENT, '[^0-9]','') = REGEXP_REPLACE('{0}', '[^0-9]','')  
                                                                 AND  NVL(CODFILIALNF,'{1}') = '{1}'
                                                                 AND ROWNUM = 1", cnpjcpf, codigoFilial)).FirstOrDefault();

                // A deleted client is marked "RPV" in memory only. When nothing matches, reading
                // Dtexclusao on null throws and the catch returns null.
                if (sClientGalvovio.Dtexclusao != null)
                {
                    sClientGalvovio.Situacaoecommercefenrevan = "RPV";
                }

            }
            catch
            {
                sClientGalvovio = null;
            }
            return sClientGalvovio;
        }

        /// <summary>
        /// Sends the order's e-commerce position for the configured branch: "MAP" normally, or
        /// "MNA" when the order was cancelled.
        /// </summary>
        private void EnviarPosicaoPedido(decimal numeroPedidoNormal, Configurador configuracao, bool cancelarPedido)
        {
            Enviar pEnviar = new Enviar();
            SelectPedido pedidoparaupdate = new SelectPedido();
            pedidoparaupdate.Codfilial = configuracao.CodFilial;
            pedidoparaupdate.Numpedrca = numeroPedidoNormal;

            if (!cancelarPedido)
            {
                pedidoparaupdate.Posicaoecommerce = "MAP";//MOVIMENTADO PARA ANALISE DE PAGAMENTO ...
            }
            else
            {
                pedidoparaupdate.Posicaoecommerce = "MNA"; //POSICAO ECOMMERCE CANCELADO ...
            }

            pEnviar.SendPosicaoPedido(pedidoparaupdate, pedidoparaupdate.Codfilial, false, false, string.Empty);

        }

        /// <summary>
        /// Saves the header, then its items, then its installments, stopping at the first failed
        /// save with a message naming the part that failed. The caller's ambient transaction undoes
        /// the earlier saves.
        /// </summary>
        private RetornoProcessamento AplicarNoBanco(PCPedctemp pedidoGalvovio, List<PCPeditemp> itensPedidoGalvovio, List<PCPresttemp> parcelasPedidoGalvovio)
        {
            RetornoProcessamento retorno = new RetornoProcessamento();

            retorno.Sucesso = pedidoGalvovio.Gravar();
            if (retorno.Sucesso)
            {
                foreach (PCPeditemp itempedido in itensPedidoGalvovio)
                {
                    retorno.Sucesso = itempedido.Gravar();
                    if (!retorno.Sucesso)
                    {
                        retorno.Mensagem = "EC-00000: Erro ao gravar item do pedido!";
                        return retorno;
                    }
                }

                // A null installment list is allowed and used for the bonified order.
                if (parcelasPedidoGalvovio != null)
                {
                    foreach (PCPresttemp parcela in parcelasPedidoGalvovio)
                    {
                        retorno.Sucesso = parcela.Gravar();
                        if (!retorno.Sucesso)
                        {
                            retorno.Mensagem = "EC-00000: Erro ao gravar parcela!";
                            return retorno;
                        }
                    }
                }

                return retorno;
            }
            else
            {
                retorno.Mensagem = "EC-00000: Erro ao gravar cabeçalho do pedido!";
                return retorno;
            }

        }

        /// <summary>
        /// Runs the import for one order number inside its own CommittableTransaction.
        /// IntegrarPedido reports its own errors as false, so the commit and the completion log
        /// also run when the import fails.
        /// </summary>
        private bool ExecutarIntegradora(decimal numPedido, decimal codRCA, decimal CondVenda)
        {
            GerarLog("ExecutarIntegradora", String.Format("Executando integradora do Galvovio no pedido: {0} - CondVenda: {1}", numPedido, CondVenda));

            bool retorno = false;
            using (CommittableTransaction transacao = new CommittableTransaction())
            {
                try
                {
                    retorno = IntegrarPedido(numPedido, codRCA);
                    transacao.Commit();
                    GerarLog("ExecutarIntegradora", String.Format("Concluido a integradora do Galvovio no pedido: {0}", numPedido.ToString()));
                }
                catch (Exception @ex)
                {
                    transacao.Rollback();
                    retorno = false;
                    GerarLog("ExecutarIntegradora", String.Format("Pedido: {0} - erro: {1}", numPedido, @ex.ToString()));
                }

            }

            return retorno;

        }

        /// <summary>
        /// Calls the importarvendas.importar_pedido_web procedure, passing parameter names and
        /// values as semicolon-separated lists.
        /// </summary>
        public bool IntegrarPedido(decimal numeroPedidoWEB, decimal codigoRCA)
        {
            bool retorno = false;
            try
            {
                Persistencia persis = new Persistencia(OracleObjeto.GetStringConnection());
                // For example, order 123456 with salesperson 15 sends "123456;29;15" for
                // PNUMPEDWEB, PINTEGRADORA and PCODUSUR.
                persis.ExecutarProcedure("importarvendas.importar_pedido_web", "PNUMPEDWEB;PINTEGRADORA;PCODUSUR", string.Format("{0};29;{1}", numeroPedidoWEB.ToString(), codigoRCA.ToString()));
                retorno = true;
            }
            catch (Exception @ex)
            {
                GerarLog("IntegrarPedido", String.Format("EC-00000: {0}", @ex));
                retorno = false;
            }
            return retorno;
        }
    }
}
