namespace Integradora.Galvovio.BelviRix
{
    /// <summary>
    /// Estrutura para representar o retorno de um processamento (codigo, mensagem e sucesso).
    /// </summary>
    public struct RetornoProcessamento
    {
        /// <summary>
        /// Codigo de retorno.
        /// </summary>
        public decimal Codigo;
        /// <summary>
        /// Mensagem de retorno.
        /// </summary>
        public string Mensagem;
        /// <summary>
        /// Sucesso de retorno.
        /// </summary>
        public bool Sucesso;
    }
}
