namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// One instalment of an order sent to InserirPedido. The instalments are not read when the
    /// order is written.
    /// </summary>
    public class ParcelaPedido
    {
        public ParcelaPedido()
        {
        }
    }
}
