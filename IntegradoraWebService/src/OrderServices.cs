/*
 * Handles the order-integration SOAP operation. It resolves the branch when authentication is
 * enabled and exports the request as XML. It then checks that a customer, at least one delivery
 * and at least one payment are present, and rejects an order id equal to the last one being
 * processed. Otherwise it passes the order to Receber.GravarPedido. Each outcome becomes a status
 * of "OK" or "ERRO" with a message, and the final result is logged.
 */
using System;
using System.Linq;
using System.Reflection;
using Integradora.Galvovio.BelviRix;

namespace Integradora.WebService
{
    [System.ServiceModel.ServiceBehaviorAttribute(IgnoreExtensionDataObject = true)]
    public class OrderServices : IOrderServices
    {
        public global::Integradora.BelviRix.OrderServices.integrateOrderResponse1 ReceberPedido(global::Integradora.BelviRix.OrderServices.integrateOrderRequest1 integrateOrderRequest)
        {
            Galvovio.Tabelas.PCEcommercefenrevanservico.Notificar("WebService");

            string filial = string.Empty;
            if (Biblioteca.Dictionaries.Settings.UsaAutenticacao() == "S")
            {
                filial = FenrevanBelviRix.ObterFilial();
            }
			GerarMensagemErro("ReceberPedido", string.Format("Receber pedido - Filial: {0}", string.IsNullOrEmpty(filial) ? "Sera usada a primeira filal das configurações da rotina 2697" : filial));
			global::Integradora.BelviRix.OrderServices.integrateOrderResponse1 response = new global::Integradora.BelviRix.OrderServices.integrateOrderResponse1(new global::Integradora.BelviRix.OrderServices.integrateOrderResponse());

			try
			{
				if (integrateOrderRequest != null)
				{
					// Export runs before any validation, so rejected orders are saved as well. A
					// null inner request or order throws here and is reported through the catch.
					Biblioteca.Tools.XML.Export(integrateOrderRequest, string.Format("pedido_{0}_{1}_{2}", integrateOrderRequest.integrateOrderRequest.order.orderId, filial, DateTime.Now.ToString("yyyy_MM_dd_hh_mm_ss")));
					global::Integradora.BelviRix.OrderServices.order order = integrateOrderRequest.integrateOrderRequest.order;

					// The checks run in this order, and the first one that fails returns at once,
					// skipping the status log after the if.
					if (order.customer == null)
					{
						response.integrateOrderResponse.message = "Cliente não informado";
						response.integrateOrderResponse.status = "ERRO";
						return response;
					}
					 
					if (order.deliveries == null || order.deliveries.Count() == 0)
					{
						response.integrateOrderResponse.message = "Nenhum entrega informada";
						response.integrateOrderResponse.status = "ERRO";
						return response;
					}

					if (order.paymentList == null || order.paymentList.Count() == 0)
					{
						response.integrateOrderResponse.message = "Nenhuma forma de pagamento informada";
						response.integrateOrderResponse.status = "ERRO";
						return response;
					}

					//Verifica se essa tentativa de integração por twread está processando o mesmo pedido - correção de um bug, o cliente deve verificar para não gerar envios repetidos. 
					if (!String.IsNullOrEmpty(BibliotecaGlobal.ultimoPedidoRecebidoProcessando))
					{
						if (Galvovio.BelviRix.BibliotecaGlobal.ultimoPedidoRecebidoProcessando.Equals(order.orderId))
						{
							response.integrateOrderResponse.message = "Pedido está sendo processado.";
							response.integrateOrderResponse.status = "ERRO";
							return response;
						}
					}
					
					Galvovio.BelviRix.Receber receber = new Galvovio.BelviRix.Receber();
					Galvovio.BelviRix.RetornoProcessamento retorno = receber.GravarPedido(filial, order);

					// Status follows Sucesso and the message is copied as is. A success with an
					// empty message gets a default text, e.g. Sucesso true and Mensagem "" give
					// "OK" with "Pedido integrado com sucesso".
					response.integrateOrderResponse.message = retorno.Mensagem;
					response.integrateOrderResponse.status = retorno.Sucesso ? "OK" : "ERRO";
					if (String.IsNullOrEmpty(retorno.Mensagem) && retorno.Sucesso)
					{
						response.integrateOrderResponse.status = "OK";
						response.integrateOrderResponse.message = "Pedido integrado com sucesso";						
					}
				}
				else
				{
					response.integrateOrderResponse.message = "Objeto esta vazio!";
					response.integrateOrderResponse.status = "ERRO";					
				}

			    GerarMensagemErro("ReceberPedido", string.Format("Receber pedido - Status: {0} - Retorno: {1}", response.integrateOrderResponse.status, response.integrateOrderResponse.message));

			}
			catch (Exception e)
			{
				// The full exception text, stack trace included, is sent back to the caller as the
				// message and is also logged.
				response.integrateOrderResponse.message = e.ToString();
				response.integrateOrderResponse.status = "ERRO";

			    GerarMensagemErro("ReceberPedido", string.Format("Receber pedido - Status: {0} - Retorno: {1}", response.integrateOrderResponse.status, response.integrateOrderResponse.message));

			}

            return response;

		}	
		#region Metodos 

		/// <summary>
		/// Writes to the log table under this class's full name; it is used for progress and status
		/// messages as well as errors.
		/// </summary>
		private static void GerarMensagemErro(string metodo, string mensagem)
		{
			Galvovio.Tabelas.PCEcommercefenrevanlog.GravarLog(MethodBase.GetCurrentMethod().DeclaringType.FullName, metodo, mensagem);
		}
		#endregion

	}
}
