/*
 * Exercises the store-facing web service classes for customers, orders and payments by calling
 * their methods in process, with no HTTP in between. Each test seeds rows through Banco.Executar,
 * calls a service through a small wrapper that builds the nested request envelope, and checks the
 * resulting rows through Banco.Contar. Filial runs first in most tests, so the services resolve
 * their defaults from one known branch. The last test differs: it hosts a real WCF endpoint on a
 * free loopback port, so ObterFilial can read the Basic credentials from a live request.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using Integradora.WebService;
using Xunit;
using Cli = Integradora.BelviRix.CustomerServices;
using Ped = Integradora.BelviRix.OrderServices;
using Pag = Integradora.BelviRix.PaymentServices;

namespace Integradora.Tests
{
    /// <summary>
    /// The store's pushes through the web service classes. Without authentication the services take
    /// the first branch row, so each test leaves only branch '71' in PCECOMMERCEFENREVAN.
    /// </summary>
    public class ReceberTests
    {
        /// <summary>
        /// Deletes before inserting so every test that calls it starts from the same single branch
        /// row, whatever earlier tests left behind.
        /// </summary>
        private static void Filial()
        {
            // The values reappear in later assertions: card billing 'C71' with plan 72 on the card
            // order header, and matricula 7101 as the employee recorded when a payment releases or
            // cancels an order.
            Banco.Executar("DELETE FROM PCECOMMERCEFENREVAN",
                "INSERT INTO PCECOMMERCEFENREVAN (CODFILIAL, MATRICULA, CODUSUR, CODPRACA, CODATIVI, CODCOB_AVISTA, CODPLPAG_AVISTA, CODCOB_CARTAO, CODPLPAG_CARTAO) VALUES ('71', 7101, 7102, 7103, 7104, 'D71', 71, 'C71', 72)",
                "DELETE FROM PCFILIAL WHERE CODIGO = '71'",
                "INSERT INTO PCFILIAL (CODIGO, RAZAOSOCIAL, UTILIZAVENDAPOREMBALAGEM) VALUES ('71', 'FILIAL 71', 'S')");
        }

        /// <summary>
        /// Wraps the customer in the two-level request the service expects and keeps only the
        /// status string; a null customer still produces a request, with an empty customer field.
        /// </summary>
        private static string Cliente(Cli.customer cliente)
        {
            var pedido = new Cli.notifyCustomerCreationRequest1(new Cli.notifyCustomerCreationRequest { customer = cliente });
            return new CustomerServices().ReceberCliente(pedido).notifyCustomerCreationResponse.status;
        }

        /// <summary>
        /// The first address is expected as delivery and commercial address and the second as
        /// billing address; phone type 1 is expected in TELENT and type 2 in TELCOB or TELCELENT,
        /// each as area code followed by number, e.g. "62" + 30000071 = '6230000071'.
        /// </summary>
        private static Cli.customer NovoCliente(long documento, string endereco)
        {
            return new Cli.customer
            {
                documentNr = documento, customerId = 7171, customerType = Cli.customerCustomerType.COMPANY, name = "Comércio Setenta", email = "Compras@Setenta.com",
                addressList = new[] { new Cli.addressType { address = endereco, addressNr = "71", city = "Goiânia", state = "GO", postalCd = "74000-071" },
                                      new Cli.addressType { address = "Rua da Cobrança", city = "Anápolis", state = "GO" } },
                phoneList = new[] { new Cli.phoneType { areaCd = "62", phoneNr = 30000071, phoneTp = 1 }, new Cli.phoneType { areaCd = "62", phoneNr = 990000071, phoneTp = 2 } }
            };
        }

        [Fact]
        public void ReceberClienteNovoGravaEORepetidoOuSemClienteERecusado()
        {
            Filial();
            Banco.Executar("INSERT INTO PCCIDADE (CODCIDADE, NOMECIDADE, UF) VALUES (7101, 'GOIANIA', 'GO')");
            // Read before the push because the new customer is expected to take this number as
            // CODCLI.
            decimal codcli = Convert.ToDecimal(Banco.Valor("SELECT PROXNUMCLI FROM PCCONSUM"));

            // A document not yet in PCCLIENT is accepted and left pending.
            Assert.Equal("PEN", Cliente(NovoCliente(71000000000171, "Rua das Acácias")));
            // Pushing the same document again right after is refused.
            Assert.Equal("ERRO", Cliente(NovoCliente(71000000000171, "Rua das Acácias")));
            Assert.Equal("ERRO", Cliente(null));

            // Text is stored upper case without accents and the e-mail lower case, e.g. "Rua das
            // Acácias" becomes 'RUA DAS ACACIAS'; CODCIDADE 7101 is expected from the city row
            // 'GOIANIA'/'GO' seeded above.
            Assert.Equal(1, Banco.Contar("PCCLIENT", string.Format("CGCENT = '71000000000171' AND CODCLI = {0} AND CODCIDADE = 7101 AND CLIENTE = 'COMERCIO SETENTA' AND SITUACAOECOMMERCEFENREVAN = 'PEN'", codcli)
                + " AND ENDERENT = 'RUA DAS ACACIAS' AND NUMEROENT = '71' AND ENDERCOB = 'RUA DA COBRANCA' AND ENDERCOM = 'RUA DAS ACACIAS' AND TELENT = '6230000071' AND TELCOB = '62990000071' AND EMAIL = 'compras@setenta.com'"));
            // The new customer is also linked to the branch in the e-commerce customer table.
            Assert.Equal(1, Banco.Contar("PCECOMMERCEFENREVANCLIENTE", string.Format("CODFILIAL = '71' AND CODCLI = {0}", codcli)));
        }

        [Fact]
        public void ReceberClienteExistenteAtualizaEnderecoETelefones()
        {
            Filial();
            // A customer with the same document already exists, with status 'NAO' and old address
            // and phone.
            Banco.Executar("INSERT INTO PCCLIENT (CODCLI, CODCLIPRINC, CGCENT, CLIENTE, SITUACAOECOMMERCEFENREVAN, ENDERENT, TELENT) VALUES (7172, 7172, '71000000000272', 'JA CADASTRADO', 'NAO', 'RUA VELHA', '6200000000')");

            // Unlike the repeat in the previous test, this push is accepted.
            Assert.Equal("PEN", Cliente(NovoCliente(71000000000272, "Rua Nova")));

            Assert.Equal(1, Banco.Contar("PCCLIENT", "CGCENT = '71000000000272'"));
            // The existing code and name are kept while status, address and phones take the pushed
            // values.
            Assert.Equal(1, Banco.Contar("PCCLIENT", "CODCLI = 7172 AND CLIENTE = 'JA CADASTRADO' AND SITUACAOECOMMERCEFENREVAN = 'PEN' AND ENDERENT = 'RUA NOVA' AND TELENT = '6230000071' AND TELCELENT = '62990000071'"));
        }

        [Fact]
        public void ReceberClienteGravaComOutraFilialSemLinhaEmPcfilial()
        {
            Filial();
            // A second branch row with no PCFILIAL entry; the push must still succeed with it
            // present.
            Banco.Executar("INSERT INTO PCECOMMERCEFENREVAN (CODFILIAL, MATRICULA) VALUES ('72', 7201)");

            Assert.Equal("PEN", Cliente(NovoCliente(71000000000474, "Rua Setenta e Quatro")));
            Assert.Equal(1, Banco.Contar("PCCLIENT", "CGCENT = '71000000000474'"));
        }

        private static Ped.integrateOrderResponse Pedido(Ped.order pedido)
        {
            return new OrderServices().ReceberPedido(new Ped.integrateOrderRequest1(new Ped.integrateOrderRequest { order = pedido })).integrateOrderResponse;
        }

        /// <summary>
        /// Billing and delivery share one address object. The card payment of 267 equals the line
        /// totals 3 × 9 + 2 × 120 + 1 × 0; the freight of 7.1 is not part of it.
        /// </summary>
        private static Ped.order NovoPedido(string numero)
        {
            var endereco = new Ped.address { address1 = "Avenida Setenta", addressNr = "710", city = "Goiânia", state = "GO", addressType = Ped.addressAddressType.BILLING };
            return new Ped.order
            {
                orderId = numero, orderMasterId = numero, purchaseDate = new DateTime(2026, 3, 2), freightActualAmount = 7.1m, billingAddress = endereco,
                customer = new Ped.customer { customerId = 7173, documentNumber = 71000000000373, name = "Mercado Setenta" },
                deliveries = new[] { new Ped.delivery { deliveryAddress = endereco, orderLineList = new[] {
                    new Ped.orderLine { sku = "7100000000071", quantity = 3, listPrice = 10m, salePrice = 9m },
                    new Ped.orderLine { sku = "7100000000072C12", quantity = 2, listPrice = 120m, salePrice = 120m },
                    new Ped.orderLine { sku = "7100000000073", quantity = 1, listPrice = 5m, salePrice = 0m } } } },
                paymentList = new[] { new Ped.payment { Item = new Ped.creditCardPayment { paymentType = "CREDIT_CARD", transactionId = "TX71", value = 267m } } }
            };
        }

        [Fact]
        public void ReceberPedidoGravaOsTemporariosSeparaOBonificadoEImporta()
        {
            Filial();
            // Product 7101's own auxiliary code differs from the SKU, so only the mapping row
            // links SKU 7100000000071 to it. Product 7102 has a box of 12, and its packaging row
            // supplies the auxiliary code for the "C12" SKU.
            Banco.Executar("INSERT INTO PCPRODUT (CODPROD, CODAUXILIAR, DESCRICAO, QTUNIT, QTUNITCX, USAECOMMERCEFENREVAN) VALUES (7101, 7100000000081, 'PRODUTO 7101', 1, 1, 'S')",
                "INSERT INTO PCPRODUT (CODPROD, CODAUXILIAR, DESCRICAO, QTUNIT, QTUNITCX, USAECOMMERCEFENREVAN) VALUES (7102, 7100000000072, 'PRODUTO 7102', 1, 12, 'S')",
                "INSERT INTO PCPRODUT (CODPROD, CODAUXILIAR, DESCRICAO, QTUNIT, QTUNITCX, USAECOMMERCEFENREVAN) VALUES (7103, 7100000000073, 'PRODUTO 7103', 1, 1, 'S')",
                "INSERT INTO PCECOMMERCEFENREVANALIENAR (CODAUXILIAR, CODPROD) VALUES ('7100000000071', 7101)",
                "INSERT INTO PCEMBALAGEM (CODAUXILIAR, CODFILIAL, CODPROD, QTUNIT) VALUES (17100000000072, '71', 7102, 12)");

            Ped.integrateOrderResponse resposta = Pedido(NovoPedido("719001"));

            Assert.Equal("OK", resposta.status);
            Assert.Equal("Pedido integrado com sucesso", resposta.message);
            // The card order header carries the branch's card billing and plan and is marked
            // imported.
            Assert.Equal(1, Banco.Contar("PCPEDCTEMP", "NUMPEDWEB = 719001 AND CONDVENDA = 1 AND CODCOB = 'C71' AND CODPLPAG = 72 AND IMPORTADO = 'S'"));
            // The zero-price line goes into a header of its own with sale condition 5.
            Assert.Equal(1, Banco.Contar("PCPEDCTEMP", "NUMPEDWEB = 719001 AND CONDVENDA = 5 AND IMPORTADO = 'S'"));
            Assert.Equal(1, Banco.Contar("PCPEDITEMP", "NUMPEDWEB = 719001 AND CODPROD = 7101 AND QT = 3 AND PVENDA = 9"));
            // Two boxes of 12 are stored as 24 units at 120 / 12 = 10 each, under the packaging's
            // auxiliary code.
            Assert.Equal(1, Banco.Contar("PCPEDITEMP", "NUMPEDWEB = 719001 AND CODPROD = 7102 AND CODAUXILIAR = 17100000000072 AND QT = 24 AND PVENDA = 10"));
            Assert.Equal(1, Banco.Contar("PCPEDITEMP", "NUMPEDWEB = 719001 AND CODPROD = 7103 AND BONIFIC = 'F'"));
            // One unconfirmed installment for the whole payment, keeping the card transaction id.
            Assert.Equal(1, Banco.Contar("PCPRESTTEMP", "NUMPEDWEB = 719001 AND CONFIRMADO = 'N' AND VALOR = 267 AND NSUTEF = 'TX71'"));
            // The imported order stays blocked ('B') until a payment confirmation arrives.
            Assert.Equal(1, Banco.Contar("PCPEDC", "NUMPEDCLI = '719001' AND CONDVENDA = 1 AND POSICAO = 'B'"));
            // The order's customer did not exist before and is created from the order data.
            Assert.Equal(1, Banco.Contar("PCCLIENT", "CGCENT = '71000000000373'"));
        }

        /// <summary>
        /// Static and free of captured state so it can run as a cross-domain callback. It pushes a
        /// single line of 2 × 25 = 50 paid with the "CRL-7" type and no transaction id.
        /// </summary>
        private static void PedidoAPrazo()
        {
            Ped.order pedido = NovoPedido("719005");
            pedido.deliveries[0].orderLineList = new[] { new Ped.orderLine { sku = "7100000000074", quantity = 2, listPrice = 25m, salePrice = 25m } };
            pedido.paymentList = new[] { new Ped.payment { Item = new Ped.creditCardPayment { paymentType = "CRL-7", value = 50m } } };
            Pedido(pedido);
        }

        [Fact]
        public void ReceberPedidoAPrazoSemLimiteNaoCancelaQuandoAFilialAceitaVendaBloqueada()
        {
            Filial();
            // The branch parameter that lets a blocked sale through, and the product the credit
            // order uses.
            Banco.Executar("INSERT INTO PCPARAMFILIAL (CODFILIAL, NOME, VALOR) VALUES ('71', 'CON_ACEITAVENDABLOQ', 'S')",
                "INSERT INTO PCPRODUT (CODPROD, CODAUXILIAR, DESCRICAO, QTUNIT, QTUNITCX, USAECOMMERCEFENREVAN) VALUES (7104, 7100000000074, 'PRODUTO 7104', 1, 1, 'S')");
            // A paid-on-credit order posts its position through the store's tracking proxy; under
            // Mono, creating that proxy leaves the domain reading System.Web's configuration only,
            // so the order goes in through a domain of its own.
            AppDomain dominio = AppDomain.CreateDomain("PedidoAPrazo", null, AppDomain.CurrentDomain.SetupInformation);
            // Runs synchronously in the new domain before the assertions below read the result.
            dominio.DoCallBack(PedidoAPrazo);
            AppDomain.Unload(dominio);

            // The order ends released ('L') rather than cancelled, since the branch accepts
            // blocked sales.
            Assert.Equal(1, Banco.Contar("PCPEDC", "NUMPEDCLI = '719005' AND POSICAO = 'L'"));
        }

        [Fact]
        public void ReceberPedidoSemClienteEntregaOuPagamentoERecusado()
        {
            // Three copies of the same order number, each missing one required part.
            Ped.order semCliente = NovoPedido("719002"), semEntrega = NovoPedido("719002"), semPagamento = NovoPedido("719002");
            semCliente.customer = null;
            semEntrega.deliveries = new Ped.delivery[0];
            semPagamento.paymentList = null;

            Ped.integrateOrderResponse cliente = Pedido(semCliente), entrega = Pedido(semEntrega), pagamento = Pedido(semPagamento);

            Assert.Equal(new[] { "ERRO", "ERRO", "ERRO" }, new[] { cliente.status, entrega.status, pagamento.status });
            Assert.Equal(new[] { "Cliente não informado", "Nenhum entrega informada", "Nenhuma forma de pagamento informada" }, new[] { cliente.message, entrega.message, pagamento.message });
            // None of the refused orders leaves a temporary header behind.
            Assert.Equal(0, Banco.Contar("PCPEDCTEMP", "NUMPEDWEB = 719002"));
        }

        /// <summary>
        /// Builds the request from the web order number and a status code and returns only the
        /// inner response.
        /// </summary>
        private static Pag.confirmPaymentResponse Pagamento(string numero, string status)
        {
            var pedido = new Pag.confirmPaymentRequest1(new Pag.confirmPaymentRequest { orderId = numero, status = status });
            return new PaymentServices().ConfirmarPagamento(pedido).confirmPaymentResponse;
        }

        [Fact]
        public void ConfirmarPagamentoAprovadoLiberaEReprovadoCancela()
        {
            Filial();
            // Order 719003 has an unconfirmed installment and an open block. Order 719004 is
            // blocked in PCPEDC; both are imported card orders.
            Banco.Executar("INSERT INTO PCPEDCTEMP (NUMPEDWEB, NUMPED, CONDVENDA, CODFILIAL, INTEGRADORA, IMPORTADO) VALUES (719003, 7190031, 1, '71', 29, 'S')",
                "INSERT INTO PCPRESTTEMP (NUMPEDWEB, PREST, CONFIRMADO, VALOR, INTEGRADORA) VALUES (719003, '1', 'N', 71, 29)",
                "INSERT INTO PCBLOQUEIOSPEDIDO (NUMPED, STATUS) VALUES (7190031, 'B')",
                "INSERT INTO PCPEDCTEMP (NUMPEDWEB, NUMPED, CONDVENDA, CODFILIAL, INTEGRADORA, IMPORTADO) VALUES (719004, 7190041, 1, '71', 29, 'S')",
                "INSERT INTO PCPEDC (NUMPED, POSICAO) VALUES (7190041, 'B')");

            // "AP" approves the first order and "RP" rejects the second.
            Pag.confirmPaymentResponse aprovado = Pagamento("719003", "AP"), reprovado = Pagamento("719004", "RP");

            Assert.True(aprovado.success);
            Assert.Equal("Gravado com sucesso", aprovado.statusMessage);
            Assert.Equal(1, Banco.Contar("PCPRESTTEMP", "NUMPEDWEB = 719003 AND CONFIRMADO = 'S'"));
            // Approval confirms the installment and releases the block with the branch's matricula
            // and a release date.
            Assert.Equal(1, Banco.Contar("PCBLOQUEIOSPEDIDO", "NUMPED = 7190031 AND STATUS = 'L' AND CODFUNCLIBERA = 7101 AND DTLIBERA IS NOT NULL"));
            Assert.True(reprovado.success);
            Assert.Equal("Pedido cancelado com sucesso!", reprovado.statusMessage);
            Assert.Equal(1, Banco.Contar("PCPEDC", "NUMPED = 7190041 AND POSICAO = 'C'"));
            // Rejection also writes a cancellation record with the same matricula and a fixed
            // reason.
            Assert.Equal(1, Banco.Contar("PCNFCAN", "NUMPED = 7190041 AND CODFUNCCANC = 7101 AND MOTIVO = 'Reprovado Ecommerce'"));
        }

        [Fact]
        public void ConfirmarPagamentoReprovadoDePedidoFaturadoFalha()
        {
            Filial();
            // The order is already invoiced ('F').
            Banco.Executar("INSERT INTO PCPEDCTEMP (NUMPEDWEB, NUMPED, CONDVENDA, CODFILIAL, INTEGRADORA, IMPORTADO) VALUES (719006, 7190061, 1, '71', 29, 'S')",
                "INSERT INTO PCPEDC (NUMPED, POSICAO) VALUES (7190061, 'F')");

            Pag.confirmPaymentResponse reprovado = Pagamento("719006", "RP");

            Assert.False(reprovado.success);
            // The message cites the internal order number, not the web one.
            Assert.Equal("Pedido 7190061 já faturado.", reprovado.statusMessage);
        }

        /// <summary>
        /// Runs ObterFilial inside a WCF operation, as the services do under Mono.
        /// </summary>
        [ServiceContract]
        public interface IServicoFilial
        {
            [OperationContract]
            string Obter();
        }

        public class ServicoFilial : IServicoFilial
        {
            public string Obter()
            {
                // Called inside the operation, so it sees the current WCF request and its headers.
                return FenrevanBelviRix.ObterFilial();
            }
        }

        /// <summary>
        /// The scope makes OperationContext.Current refer to this channel, so the HTTP property set
        /// below goes out with this one call. The header is Basic with the Base64 of the UTF-8 text
        /// "user:senha".
        /// </summary>
        private static string ObterFilial(string endereco, string usuario)
        {
            IServicoFilial canal = new ChannelFactory<IServicoFilial>(new BasicHttpBinding(), endereco).CreateChannel();
            using (new OperationContextScope((IContextChannel)canal))
            {
                var http = new HttpRequestMessageProperty();
                http.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":senha"));
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = http;
                return canal.Obter();
            }
        }

        [Fact]
        public void ObterFilialLeOUsuarioBasicDaRequisicaoWcfERecusaOForaDoPadrao()
        {
            // Port 0 makes the system pick a free port; the listener is stopped at once so the
            // host can bind to that port.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            string endereco = "http://127.0.0.1:" + ((IPEndPoint)livre.LocalEndpoint).Port + "/Filial";
            livre.Stop();
            var host = new ServiceHost(typeof(ServicoFilial), new Uri(endereco));
            host.AddServiceEndpoint(typeof(IServicoFilial), new BasicHttpBinding(), "");
            // Mono serves the help page over a binding with transaction flow, which leaves an open
            // transaction on the thread that opens the host.
            host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            // Opened here and closed in the finally block, so the port is released even when an
            // assertion fails.
            host.Open();
            try
            {
                // A user in the form "DISTRIBUIDORA_71" yields branch "71".
                Assert.Equal("71", ObterFilial(endereco, "DISTRIBUIDORA_71"));
                // Without the underscore no branch is found and an empty string comes back.
                Assert.Equal("", ObterFilial(endereco, "DISTRIBUIDORA71"));
                // The refused text is logged under the method name with the received user.
                Assert.Equal(1, Banco.Contar("PCECOMMERCEFENREVANLOG", "METODO = 'ObterFilial' AND MENSAGEM LIKE '%Texto recebido: DISTRIBUIDORA71'"));
            }
            finally
            {
                host.Close();
            }
        }
    }
}
