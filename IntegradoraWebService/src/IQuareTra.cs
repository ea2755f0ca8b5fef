/*
 * Declares a query-and-insert service contract. Every operation but InserirPedido returns a list
 * of types from Integradora.QuareTra.Retornos, taking branch or customer CNPJ/CPF values,
 * barcodes, date ranges or order numbers as parameters. No serializer attribute is set, so WCF's
 * default DataContractSerializer formats these messages, unlike the three XmlSerializer contracts.
 */
using Integradora.QuareTra.Retornos;
using System;
using System.Collections.Generic;

namespace Integradora.WebService
{
    [System.ServiceModel.ServiceContract]
    public interface IQuareTra
    {
        /// <summary>
        /// Each operation's Name, Action and ReplyAction match its method name, so the SOAP action
        /// a client sends must be that exact string.
        /// </summary>
        [System.ServiceModel.OperationContract(Name="ListarProduto", Action="ListarProduto", ReplyAction="ListarProduto")]
        List<Integradora.QuareTra.Retornos.Produto> ListarProduto(List<String> listaCodigoBarra, bool ApenasModificados);

        /// <summary>
        /// The defaults of 0 for numeroPagina and qtdRegistro are C# optional-parameter values and
        /// apply only to C# code that calls through this interface.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "ListarCliente", Action = "ListarCliente", ReplyAction = "ListarCliente")]
        List<Integradora.QuareTra.Retornos.Cliente> ListarCliente(List<String> listaCNPJCPF, bool ApenasModificados, int numeroPagina = 0, int qtdRegistro = 0);

        [System.ServiceModel.OperationContract(Name = "ListarVendedoresCliente", Action = "ListarVendedoresCliente", ReplyAction = "ListarVendedoresCliente")]
        List<Integradora.QuareTra.Retornos.VendedoresCliente> ListarVendedoresCliente(string CNPJFilial, string CNPJCliente);

        [System.ServiceModel.OperationContract(Name = "ListarPlanoPagamentos", Action = "ListarPlanoPagamentos", ReplyAction = "ListarPlanoPagamentos")]
        List<PlanoPagamento> ListarPlanoPagamentos(string CNPJFilial, List<string> listaCNPJCPF, string CondicaoVenda); 

        [System.ServiceModel.OperationContract(Name = "ListarCondicaoVenda", Action = "ListarCondicaoVenda", ReplyAction = "ListarCondicaoVenda")]
        List<Integradora.QuareTra.Retornos.CondicaoVenda> ListarCondicaoVenda(List<string> listaCNPJCPF);

        [System.ServiceModel.OperationContract(Name = "ListarTabelaPreco", Action = "ListarTabelaPreco", ReplyAction = "ListarTabelaPreco")]
        List<Integradora.QuareTra.Retornos.TabelaPreco> ListarTabelaPreco(string CNPJFilial, string CNPJCliente, int CodPlanoPagamento, List<string> listaCodigoBarra);

        [System.ServiceModel.OperationContract(Name = "ListarTributacao", Action = "ListarTributacao", ReplyAction = "ListarTributacao")]
        List<Integradora.QuareTra.Retornos.Tributacao> ListarTributacao(string CNPJFilial, string Estado, List<string> listaCodigoBarra);

        [System.ServiceModel.OperationContract(Name = "ListarPromocao", Action = "ListarPromocao", ReplyAction = "ListarPromocao")]
        List<Integradora.QuareTra.Retornos.Promocao> ListarPromocao(string CNPJFilial, string CNPJCliente, string CondicaoVenda);

        /// <summary>
        /// Unlike ListarPlanoPagamentos and ListarPromocao, this operation takes CondicaoVenda as
        /// an int rather than a string.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "ListarPromocaoPorFaixa", Action = "ListarPromocaoPorFaixa", ReplyAction = "ListarPromocaoPorFaixa")]
        List<Integradora.QuareTra.Retornos.PromocaoPorFaixa> ListarPromocaoPorFaixa(string CNPJFilial, string CNPJCliente, int CondicaoVenda, List<string> listaCodigoBarra);

        [System.ServiceModel.OperationContract(Name = "ListarEstoque", Action = "ListarEstoque", ReplyAction = "ListarEstoque")]
        List<Integradora.QuareTra.Retornos.Estoque> ListarEstoque(string CNPJFilial, List<string> listaCodigoBarra);

        /// <summary>
        /// The nullable DateTime parameters let a client leave either end of the date range unset;
        /// ListarXML and ListarBoletos take the same three parameters.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "ListarPedidos", Action = "ListarPedidos", ReplyAction = "ListarPedidos")]
        List<Integradora.QuareTra.Retornos.ListaPedido> ListarPedidos(DateTime? DataInicial, DateTime? DataFinal, List<string> listaPedido);

        [System.ServiceModel.OperationContract(Name = "ListarFaturamento", Action = "ListarFaturamento", ReplyAction = "ListarFaturamento")]
        List<Integradora.QuareTra.Retornos.Faturamento> ListarFaturamento(string NumPedVan, string CnpjCpfCli);

        [System.ServiceModel.OperationContract(Name = "ListarXML", Action = "ListarXML", ReplyAction = "ListarXML")]
        List<Integradora.QuareTra.Retornos.DocumentoXML> ListarXML(DateTime? DataInicial, DateTime? DataFinal, List<string> listaPedido);

        [System.ServiceModel.OperationContract(Name = "ListarBoletos", Action = "ListarBoletos", ReplyAction = "ListarBoletos")]
        List<Integradora.QuareTra.Retornos.Boleto> ListarBoletos(DateTime? DataInicial, DateTime? DataFinal, List<string> listaPedido);

        /// <summary>
        /// The unqualified RetornoProcessamento resolves to the struct in Integradora.WebService,
        /// because members of the enclosing namespace are found before those of the file-level
        /// using directive.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "InserirPedido", Action = "InserirPedido", ReplyAction = "InserirPedido")]
        RetornoProcessamento InserirPedido(Pedido pedido);
    }

}
