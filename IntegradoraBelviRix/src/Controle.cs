/*
 * Sends stock, price, credit-limit, order-tracking and customer-status updates to five SOAP
 * services, one public method per service. Each public method builds the request object and writes
 * it to an XML file through XML.Export. It then asks a private factory for a fresh proxy and calls
 * one operation; the proxy carries the timeout, the e-commerce credentials and the endpoint taken
 * from the Configurador. Proxy-building failures are logged through GerarMensagemErro and
 * rethrown. Only PosicionarPedido catches call failures; the other public methods let them reach
 * the caller. Status codes and descriptions come from Tipos.
 */
using Integradora.Biblioteca.Dictionaries;
using Integradora.Biblioteca.Tools;
using System;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;

namespace Integradora.BelviRix
{
    public class Controle
    {
        /// <summary>
        /// Reads the wait time from Settings on every call. Each factory assigns it to the proxy
        /// Timeout, which the web-services client measures in milliseconds.
        /// </summary>
        public int TempoEspera()
        {
            return Settings.TempoEspera();
        }

        /// <summary>
        /// Builds credentials from the configured e-commerce user and password. The factories pair
        /// them with UseDefaultCredentials = false, so these credentials are sent instead of the
        /// default ones.
        /// </summary>
        private ICredentials ChaveAcesso(Configurador configuracao)
        {
            return new NetworkCredential(configuracao.UsuarioECommerce, configuracao.SenhaECommerce);
        }

        /// <summary>
        /// If building or configuring the proxy throws, the error is logged and thrown on to the
        /// caller. The four factories below follow the same rule.
        /// </summary>
        private WebServiceEstoque.StockServices WebServiceExecutaEstoque(Configurador configuracao)
        {
            WebServiceEstoque.StockServices ws = null;

            try
            {
                // A new proxy is built on every call; none is kept between requests.
                ws = new WebServiceEstoque.StockServices();
                ws.Timeout = TempoEspera();
                ws.UseDefaultCredentials = false;
                ws.Credentials = ChaveAcesso(configuracao);
                // The Url from the Configurador replaces any default endpoint the proxy
                // constructor set, so each call goes to the configured address.
                ws.Url = configuracao.WSDLEstoque;
            }
            catch (Exception ex)
            {
                GerarMensagemErro("WebServiceExecutaEstoque", string.Format("Erro: {0}", ex.ToString()));
                throw;
            }

            return ws;
        }

        private WebServiceCliente.CustomerServices WebServiceExecutaCliente(Configurador configuracao)
        {
            WebServiceCliente.CustomerServices ws = null;

            try
            {
                ws = new WebServiceCliente.CustomerServices();
                ws.Timeout = TempoEspera();
                ws.UseDefaultCredentials = false;
                ws.Credentials = ChaveAcesso(configuracao);
                ws.Url = configuracao.WSDLCliente;
            }
            catch (Exception ex)
            {
                GerarMensagemErro("WebServiceExecutaCliente", string.Format("Erro: {0}", ex.ToString()));
                throw;
            }

            return ws;
        }

        private WebServiceLimite.VoucherServices WebServiceExecutaLimiteCredito(Configurador configuracao)
        {
            WebServiceLimite.VoucherServices ws = null;

            try
            {
                ws = new WebServiceLimite.VoucherServices()
                {
                    Timeout = TempoEspera(),
                    UseDefaultCredentials = false,
                    Credentials = ChaveAcesso(configuracao),
                    Url = configuracao.WSDLLimite
                };
            }
            catch (Exception ex)
            {
                GerarMensagemErro("WebServiceExecutaLimiteCredito", string.Format("Erro: {0}", ex.ToString()));
                throw;
            }

            return ws;
        }

        private WebServicePreco.PriceService WebServiceExecutaPrecos(Configurador configuracao)
        {
            WebServicePreco.PriceService ws = null;

            try
            {
                ws = new WebServicePreco.PriceService();
                ws.Timeout = TempoEspera();
                // In PriceService, setting UseDefaultCredentials marks it as set explicitly. The
                // Url assignment below therefore leaves it false.
                ws.UseDefaultCredentials = false;
                ws.Credentials = ChaveAcesso(configuracao);
                ws.Url = configuracao.WSDLPreco;
            }
            catch (Exception ex)
            {
                GerarMensagemErro("WebServiceExecutaPrecos", string.Format("Erro: {0}", ex.ToString()));
                throw;
            }

            return ws;
        }

        private WebServicePedido.TrackingServicesMediator_ep WebServiceExecutaPosicaoPedido(Configurador configuracao)
        {
            WebServicePedido.TrackingServicesMediator_ep ws = null;

            try
            {
                ws = new WebServicePedido.TrackingServicesMediator_ep();
                ws.Timeout = TempoEspera();
                ws.UseDefaultCredentials = false;
                ws.Credentials = ChaveAcesso(configuracao);
                ws.Url = configuracao.WSDLPosicao;
            }
            catch (Exception ex)
            {
                GerarMensagemErro("WebServiceExecutaPosicaoPedido", string.Format("Erro: {0}", ex.ToString()));
                throw;
            }

            return ws;
        }

        /// <summary>
        /// Each log entry carries this class's fixed source name plus the method name passed in.
        /// </summary>
        private static void GerarMensagemErro(string metodo, string mensagem)
        {
            Integradora.Galvovio.Tabelas.PCEcommercefenrevanlog.GravarLog("Integradora.BelviRix.Controle", metodo, mensagem);
        }

        #region Webservice - Estoque

        /// <summary>
        /// Sends a single stock entry for one barcode at one store and returns the service's result
        /// string unchanged. A failed proxy build or a SOAP fault reaches the caller.
        /// </summary>
        public string Estoque(Configurador configuracao, string codigoFilial, string codigoBarra, decimal quantidade)
        {
            Logs.Notify("Inicio método Estoque para cod de barra: " + codigoBarra);

            WebServiceEstoque.stock estoque = new WebServiceEstoque.stock();
            estoque.skuId = codigoBarra.ToString();
            // Convert.ToInt32 rounds a decimal to the nearest integer with ties to even, so 2.5
            // sends 2 and 3.5 sends 4. Values beyond the Int32 range throw OverflowException.
            estoque.quantity = Convert.ToInt32(quantidade);
            estoque.stockTypeSourceName = "controlUnitQuantity";
            // quantitySpecified must be true, or the XML serializer leaves quantity out of the
            // request.
            estoque.quantitySpecified = true;

            WebServiceEstoque.stock[] estoques = new WebServiceEstoque.stock[1];
            estoques[0] = estoque;

            WebServiceEstoque.setStockRequest parametrosEstoque = new WebServiceEstoque.setStockRequest();
            parametrosEstoque.storeId = codigoFilial;
            parametrosEstoque.stockList = estoques;
            parametrosEstoque.orderAccountingFlag = true;

            Logs.Notify("Gerando arquivo XML de estoque para cod de barra: " + codigoBarra);
            // HH is a 24-hour clock, so 09:15:30.123 and 21:15:30.123 produce different suffixes.
            XML.Export(parametrosEstoque, codigoBarra + "_estoque_" + configuracao.UsuarioECommerce + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff"));

            // The XML file is written before the call, so it exists even when setStock fails.
            WebServiceEstoque.setStockResponse respostaEstoque = WebServiceExecutaEstoque(configuracao).setStock(parametrosEstoque);

            return respostaEstoque.result;
        }

        #endregion

        #region Webservice - Preço
        /// <summary>
        /// Sends six price entries for one barcode, one per decimal parameter, each tagged with its
        /// fixed type code. Returns the service's result string.
        /// </summary>
        public string Preco(Configurador configuracao, string codigoBarra, decimal valorPrecoAVista, decimal valorPreco7Dias, decimal valorPreco14Dias, decimal valorPreco21Dias, decimal valorPreco28Dias, decimal valorPrecoCartaoCredito)
        {
            Logs.Notify("Inicio método Preço(Obter tabela preço) para cod de barra: " + codigoBarra);

            WebServicePreco.productPrice precoVista = new WebServicePreco.productPrice();
            precoVista.priceTp = "DFL";
            precoVista.priceValue = valorPrecoAVista;

            WebServicePreco.productPrice preco7Dias = new WebServicePreco.productPrice();
            preco7Dias.priceTp = "CRL-7";
            preco7Dias.priceValue = valorPreco7Dias;

            WebServicePreco.productPrice preco14Dias = new WebServicePreco.productPrice();
            preco14Dias.priceTp = "CRL-14";
            preco14Dias.priceValue = valorPreco14Dias;

            WebServicePreco.productPrice preco21Dias = new WebServicePreco.productPrice();
            preco21Dias.priceTp = "CRL-21";
            preco21Dias.priceValue = valorPreco21Dias;

            WebServicePreco.productPrice preco28Dias = new WebServicePreco.productPrice();
            preco28Dias.priceTp = "CRL-28";
            preco28Dias.priceValue = valorPreco28Dias;

            WebServicePreco.productPrice precoCredito = new WebServicePreco.productPrice();
            precoCredito.priceTp = "BCD";
            precoCredito.priceValue = valorPrecoCartaoCredito;

            // Entries are serialized in this array order, from valorPrecoAVista first to
            // valorPrecoCartaoCredito last.
            WebServicePreco.productPrice[] productPriceList = new WebServicePreco.productPrice[6];
            productPriceList[0] = precoVista;
            productPriceList[1] = preco7Dias;
            productPriceList[2] = preco14Dias;
            productPriceList[3] = preco21Dias;
            productPriceList[4] = preco28Dias;
            productPriceList[5] = precoCredito;

            WebServicePreco.sku sku = new WebServicePreco.sku();
            sku.productPriceList = productPriceList;
            sku.skuId = codigoBarra;

            WebServicePreco.sku[] listaSku = new WebServicePreco.sku[1];
            listaSku[0] = sku;

            Logs.Notify("Gerando arquivo XML de preço para cod de barra: " + codigoBarra.ToString());
            // Exports the sku array itself, not a request wrapper, because
            // integrateProductPriceFromSku takes the array directly.
            XML.Export(listaSku, codigoBarra + "_preco_" + configuracao.UsuarioECommerce + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff"));

            return WebServiceExecutaPrecos(configuracao).integrateProductPriceFromSku(listaSku);
        }

        #endregion

        #region Webservice - Limite de Crédito

        /// <summary>
        /// Replaces the voucher value for one customer document and returns the service's success
        /// flag. cnpj_cpf is sent as a decimal, so it must parse as a number, and leading zeros are
        /// lost: "01234567890" is sent as 1234567890.
        /// </summary>
        public bool LimiteCredito(Configurador configuracao, string cnpj_cpf, decimal valorLimiteCredito)
        {
            WebServiceLimite.coupon[] coupons = new WebServiceLimite.coupon[]
            {
                new WebServiceLimite.coupon() {  customerDocumentNr = Convert.ToDecimal(cnpj_cpf), value = valorLimiteCredito }
            };

            WebServiceLimite.replaceVoucherRequest requisicao = new WebServiceLimite.replaceVoucherRequest() { coupons = coupons };

            // This file name is stamped only to the second, unlike Estoque and Preco, which add
            // milliseconds.
            XML.Export(requisicao, string.Format("{0}_limite_{1}_{2:yyyy_MM_dd_HH_mm_ss}", cnpj_cpf, configuracao.UsuarioECommerce, DateTime.Now));

            WebServiceLimite.replaceVoucherResponse resposta = WebServiceExecutaLimiteCredito(configuracao).replaceVoucher(requisicao);

            return resposta.success;
        }

        #endregion

        #region Webservice - Posição do Pedido

        /// <summary>
        /// Reports one order tracking point. Returns true when the service reports success or
        /// rejects the point with one of three known messages; other failures are logged.
        /// </summary>
        public bool PosicionarPedido(Configurador configuracao, long numeroPedido, Tipos.StatusPedido status, WebServicePedido.InvoiceInfo dadosNotaFiscal, WebServicePedido.SkuDeliveryTracking[] dadosItensNotaFiscal, DateTime dt)
        {
            WebServicePedido.Tracking registro = new WebServicePedido.Tracking()
            {
                orderId = numeroPedido,
                controlPointId = Tipos.ObterSiglaStatusPedido(status),
                controlPointNm = Tipos.ObterDescricaoStatusPedido(status),
                invoiceURL = string.Empty,
                invoiceInfo = dadosNotaFiscal,
                skuDeliveryTrackingList = dadosItensNotaFiscal
            };

            // Only ENT (EntregaConcluida) and CAN (Cancelado) take their date from dt. Every other
            // point is stamped with the current time, so dt is ignored for them.
            if (registro.controlPointId.Equals("ENT"))
            {
                registro.occurrenceDt = dt;
            }
            else
            {
                if (registro.controlPointId.Equals("CAN"))
                {
                    // A cancellation is sent without invoice data even when dadosNotaFiscal was
                    // passed.
                    registro.invoiceInfo = null;
                    registro.occurrenceDt = dt;
                }
                else
                {
                    registro.occurrenceDt = DateTime.Now;
                }
            }

            WebServicePedido.captureTrackingRequest requisicao = new WebServicePedido.captureTrackingRequest()
            {
                trackingList = new WebServicePedido.Tracking[] { registro }
            };

            // Formatting the enum prints its name: order 123 with Cancelado gives
            // envioposicaopedido_123_Cancelado.
            string chavexml = string.Format("envioposicaopedido_{0}_{1}", numeroPedido, status);

            string filepath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "xml");
            int totalLogsParecidos = 1;
            if (System.IO.Directory.Exists(filepath))
            {
                DirectoryInfo d = new DirectoryInfo(filepath);
                // Counts earlier files in the xml folder under the application base directory that
                // match this order and status, then numbers this export. With two matching files
                // the new name gets sequence 3; when the folder does not exist it gets 1.
                totalLogsParecidos = d.GetFiles(chavexml + "_*.xml").Length + 1;
            }

            WebServicePedido.captureTrackingResponse resposta = null;
            try
            {
                chavexml = chavexml + "_" + totalLogsParecidos.ToString() + "_" + configuracao.UsuarioECommerce + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
                XML.Export(requisicao, chavexml);
                resposta = WebServiceExecutaPosicaoPedido(configuracao).captureTracking(requisicao);

                // Logs the outcome under its own source name, different from the one
                // GerarMensagemErro uses.
                Galvovio.Tabelas.PCEcommercefenrevanlog.GravarLog(
                                    "Fenrevan.TelviTia - Controle",
                                    "PosicionarPedido",
                                    string.Format("numeroPedido: {0} ### registro.controlPointId: {1} ### resposta webservice: {2}",
                                        numeroPedido,
                                        registro.controlPointId,
                                        resposta.success));
            }
            catch (Exception ex)
            {
                // Any of these three message fragments counts as an accepted tracking point, so
                // the method returns true without logging. The message is lowercased, and the
                // fragments are already lowercase.
                if (ex.Message.ToLower().Contains("recebemos tracking de fat para eles") ||
                   ex.Message.ToLower().Contains("tracking nfs recebido") ||
                   ex.Message.ToLower().Contains("boleto faturado podem receber o status indicado")  ) 
                {
                    return true;
                }
                else 
                {
                    GerarMensagemErro("PosicionarPedido", string.Format("Erro: {0}", ex.ToString()));
                }
            }

            // Returns false when the call threw before a response arrived. If the exception came
            // after a response was stored, that response's success flag is returned.
            return resposta != null && resposta.success;
        }

        #endregion

        #region Webservice - Cliente

        /// <summary>
        /// Sends a status change for one customer document and returns the status string from the
        /// response. Convert.ToInt64 throws FormatException for a document with punctuation such as
        /// '.' or '/'.
        /// </summary>
        public string Cliente(Configurador configuracao, string cnpj_cpf, Tipos.StatusCliente status)
        {
            WebServiceCliente.customer cliente = new WebServiceCliente.customer()
            {
                documentNr = Convert.ToInt64(cnpj_cpf),
                documentNrSpecified = true
            };

            WebServiceCliente.updateCustomerRequest requisicao = new WebServiceCliente.updateCustomerRequest()
            {
                customer = cliente,
                status = Tipos.ObterSiglaStatusCliente(status)
            };

            XML.Export(requisicao, cnpj_cpf + "_status_" + configuracao.UsuarioECommerce + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));

            WebServiceCliente.updateCustomerResponse resposta = WebServiceExecutaCliente(configuracao).updateCustomer(requisicao);

            return resposta.status;
        }

        #endregion
    }
}
