/*
 * Holds a product code, a packaging code and a cut quantity as public fields, with no behaviour.
 */
using Integradora.BancoDados;
using System.Xml.Serialization;

namespace Integradora.QuareTra.Retornos
{
    public class ItensCortados
    {
        public decimal Codprod;
        public decimal CodEmbalagem;
        public decimal Qtcortada;

        public ItensCortados()
        {
            
        }
    }

}
