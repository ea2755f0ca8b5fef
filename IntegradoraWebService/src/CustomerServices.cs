/*
 * Handles the customer-creation SOAP operation: it resolves the branch from the Authorization
 * header when authentication is enabled, exports the request as XML, rejects an immediate repeat
 * of the same customer and branch, and hands the customer to Receber.GravarCliente. The outcome
 * becomes a status string in the response, "PEN" on success and "ERRO" on any failure.
 */
using System;
using System.Reflection;

namespace Integradora.WebService
{
    [System.ServiceModel.ServiceBehaviorAttribute(IgnoreExtensionDataObject = true)]
    public class CustomerServices : ICustomerServices
    {
        /// <summary>
        /// Shared by all instances and threads, so the check and set of the last-received customer
        /// key happen as one step.
        /// </summary>
        private static readonly object Trava = new object();

        public global::Integradora.BelviRix.CustomerServices.notifyCustomerCreationResponse1 ReceberCliente(global::Integradora.BelviRix.CustomerServices.notifyCustomerCreationRequest1 notifyCustomerCreationRequest)
        {
            Galvovio.Tabelas.PCEcommercefenrevanservico.Notificar("WebService");
            string filial = string.Empty;
            // Only the exact value "S" turns on the branch lookup; otherwise filial stays empty
            // and is passed on that way.
            if (Biblioteca.Dictionaries.Settings.UsaAutenticacao() == "S")
            {
                // A header that is not valid Base64 makes ObterFilial throw, and since this call
                // sits outside the try, that exception leaves the operation.
                filial = FenrevanBelviRix.ObterFilial();                
            }


			GerarMensagemErro("ReceberCliente", string.Format("Receber cliente, filial: {0}", string.IsNullOrEmpty(filial) ? "Sera usada a primeira filal das configurações da rotina 2697" : filial));

            global::Integradora.BelviRix.CustomerServices.notifyCustomerCreationResponse1 response = new global::Integradora.BelviRix.CustomerServices.notifyCustomerCreationResponse1(new global::Integradora.BelviRix.CustomerServices.notifyCustomerCreationResponse());
			if (notifyCustomerCreationRequest != null)
			{
				try
				{
					// The request body is dereferenced here, inside the try, so a missing inner
					// request or customer ends in the catch with "ERRO".
					Biblioteca.Tools.XML.Export(notifyCustomerCreationRequest, string.Format("cliente_{0}_{1}_{2}", notifyCustomerCreationRequest.notifyCustomerCreationRequest.customer.documentNr.ToString(), filial, DateTime.Now.ToString("yyyy_MM_dd_hh_mm_ss")));

					global::Integradora.BelviRix.CustomerServices.customer cli = notifyCustomerCreationRequest.notifyCustomerCreationRequest.customer;
                    

					lock (Trava)
					{
						// The key is the document number followed by the branch, e.g. 123 and "1"
						// give "1231". A request whose key equals the last one received is
						// answered "ERRO" and is not saved.
						if (Galvovio.BelviRix.BibliotecaGlobal.ultimoClienteRecebidoProcessando!=null && Galvovio.BelviRix.BibliotecaGlobal.ultimoClienteRecebidoProcessando.Equals(cli.documentNr.ToString()+filial))
						{
							response.notifyCustomerCreationResponse.status = "ERRO";
							return response;
						}
						Galvovio.BelviRix.BibliotecaGlobal.ultimoClienteRecebidoProcessando = cli.documentNr.ToString()+filial;
					}

					Galvovio.BelviRix.Receber receber = new Galvovio.BelviRix.Receber();
					Galvovio.BelviRix.RetornoProcessamento retorno = receber.GravarCliente(filial, cli);

					response.notifyCustomerCreationResponse.status = retorno.Sucesso ? "PEN" : "ERRO";
				}
				catch (Exception e)
				{
					response.notifyCustomerCreationResponse.status = "ERRO";
					GerarMensagemErro("ReceberCliente", string.Format("Receber cliente, filial: {0} - Erro: {1}", filial, e.ToString()));
				}
			}
			else
			{
				response.notifyCustomerCreationResponse.status = "ERRO";
				return response;
			}

			return response;
		}

		private static void GerarMensagemErro(string metodo, string mensagem)
		{
			Galvovio.Tabelas.PCEcommercefenrevanlog.GravarLog(MethodBase.GetCurrentMethod().DeclaringType.FullName, metodo, mensagem);
		}
	}
}
