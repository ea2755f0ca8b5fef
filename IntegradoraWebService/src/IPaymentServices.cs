/*
 * Declares the SOAP contract for payment confirmations, exposed as the operation confirmPayment
 * with XmlSerializer formatting.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Integradora.WebService
{
    [ServiceContract(Namespace = "http://www.accurate.com/acec/PaymentServices")]
    [XmlSerializerFormat]
	public interface IPaymentServices
    {
        /// <summary>
        /// Action and ReplyAction both equal the operation name, so clients must send exactly
        /// confirmPayment as the SOAP action.
        /// </summary>
        [XmlSerializerFormat]
        [System.ServiceModel.OperationContract(Name="confirmPayment", Action ="confirmPayment", ReplyAction = "confirmPayment")]
        global::Integradora.BelviRix.PaymentServices.confirmPaymentResponse1 ConfirmarPagamento(global::Integradora.BelviRix.PaymentServices.confirmPaymentRequest1 confirmPaymentRequest);
    }
}
