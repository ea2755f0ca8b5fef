namespace Integradora.BancoDados
{
    /// <summary>
    /// Base of the query classes, read through Persistencia.Listar&lt;T&gt;(select, where). It holds no
    /// public state, since WCF serialises its subclasses.
    /// </summary>
    public abstract class OracleSelect : OracleObjeto
    {
        protected OracleSelect()
        {
        }
    }
}
