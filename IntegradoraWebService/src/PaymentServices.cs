/*
 * Handles the payment-confirmation SOAP operation. It resolves the branch when authentication is
 * enabled, exports the request as XML and passes the inner confirmation to
 * Receber.GravarPagamento, copying that call's message and success flag into the response.
 */
using System;
using System.Reflection;

namespace Integradora.WebService
{
    [System.ServiceModel.ServiceBehaviorAttribute(IgnoreExtensionDataObject = true)]
    public class PaymentServices : IPaymentServices
    {
        public global::Integradora.BelviRix.PaymentServices.confirmPaymentResponse1 ConfirmarPagamento(global::Integradora.BelviRix.PaymentServices.confirmPaymentRequest1 confirmPaymentRequest)
        {
            Galvovio.Tabelas.PCEcommercefenrevanservico.Notificar("WebService");			
						
			string filial = string.Empty;
			if (Biblioteca.Dictionaries.Settings.UsaAutenticacao() == "S")
			{
				filial = FenrevanBelviRix.ObterFilial();
			}


			GerarMensagemErro("ConfirmarPagamento", string.Format("Receber pagamento - Filial: {0}", string.IsNullOrEmpty(filial) ? "Sera usada a primeira filal das configurações da rotina 2697" : filial));
			global::Integradora.BelviRix.PaymentServices.confirmPaymentResponse1 response = new global::Integradora.BelviRix.PaymentServices.confirmPaymentResponse1(new global::Integradora.BelviRix.PaymentServices.confirmPaymentResponse());
			// No try/catch surrounds this block, so an exception from Export or GravarPagamento
			// leaves the method, and WCF returns it to the client as a fault instead of a
			// response.
			if (confirmPaymentRequest != null)
			{
				
				Biblioteca.Tools.XML.Export(confirmPaymentRequest, string.Format("pagamento_{0}_{1}_{2}", confirmPaymentRequest.confirmPaymentRequest.orderId, filial, DateTime.Now.ToString("yyyy_MM_dd_hh_mm_ss")));
				Galvovio.BelviRix.Receber receber = new Galvovio.BelviRix.Receber();
				// The inner confirmPaymentRequest object, not the wrapper, is handed on, together
				// with the branch, which may be empty.
				Galvovio.BelviRix.RetornoProcessamento retorno = receber.GravarPagamento(filial, confirmPaymentRequest.confirmPaymentRequest);

				response.confirmPaymentResponse.statusMessage = retorno.Mensagem;
				response.confirmPaymentResponse.success = retorno.Sucesso;
			}
			else
			{
				// A null wrapper gives success false with a fixed message; the result is not
				// logged on either path.
				response.confirmPaymentResponse.statusMessage = "Objeto esta vazio!";
				response.confirmPaymentResponse.success = false;
			}

			return response;

		}

		#region Metodos 

		private static void GerarMensagemErro(string metodo, string mensagem)
		{
			Galvovio.Tabelas.PCEcommercefenrevanlog.GravarLog(MethodBase.GetCurrentMethod().DeclaringType.FullName, metodo, mensagem);
		}
		#endregion
	}
}
