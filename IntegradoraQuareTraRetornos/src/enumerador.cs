namespace Integradora.QuareTra
{
    /// <summary>
    /// Imported with "using static" by the order returns; it declares no members.
    /// </summary>
    public static class enumerador
    {
    }
}
