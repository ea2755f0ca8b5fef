/*
 * Declares an empty internal class with no members, fields or state.
 */
using System.Data.OracleClient;

namespace Integradora.Galvovio
{
    class OracleConnection
    {
    }
}
