/*
 * Declares the SOAP contract for customer-creation notifications, exposed to clients as the
 * operation notifyCustomerCreation.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Integradora.WebService
{
    [ServiceContract(Namespace = "http://www.accurate.com/acec/CustomerServices")]
    [XmlSerializerFormat]
    public interface ICustomerServices
    {
        /// <summary>
        /// XmlSerializer, not DataContractSerializer, formats these messages, so the XML attributes
        /// on the request and response types define the wire shape.
        /// </summary>
        [XmlSerializerFormat]
        [System.ServiceModel.OperationContract(Name="notifyCustomerCreation", Action ="notifyCustomerCreation", ReplyAction ="notifyCustomerCreation")]
        global::Integradora.BelviRix.CustomerServices.notifyCustomerCreationResponse1 ReceberCliente(global::Integradora.BelviRix.CustomerServices.notifyCustomerCreationRequest1 notifyCustomerCreationRequest);
    }
}
