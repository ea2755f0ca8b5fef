/*
 * Result value with a success flag, message, order number and CodigoRCA.
 */
namespace Integradora.WebService
{
    public struct RetornoProcessamento
    {
        public bool Sucesso;
        public string Mensagem;
        public string NumeroPedido;
        public string CodigoRCA;
    }
}
