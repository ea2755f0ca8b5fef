/*
 * Declares the SOAP contract through which orders arrive, as the operation integrateOrder with
 * XmlSerializer formatting.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Security.Permissions;

namespace Integradora.WebService
{
    [ServiceContract(Namespace = "http://www.accurate.com/acec/AcecBOSOAIntegration/BOOrderIntegration")]
    [XmlSerializerFormat]
    public interface IOrderServices
    {
        [XmlSerializerFormat]
        [System.ServiceModel.OperationContract(Name="integrateOrder", Action = "integrateOrder",  ReplyAction ="integrateOrder")]
        [System.Security.Permissions.PrincipalPermissionAttribute(SecurityAction.Demand, Role = "Administrator")]
        global::Integradora.BelviRix.OrderServices.integrateOrderResponse1 ReceberPedido(global::Integradora.BelviRix.OrderServices.integrateOrderRequest1 integrateOrderRequest);
    }
}
