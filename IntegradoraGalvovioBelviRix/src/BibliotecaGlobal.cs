/*
 * Holds process-wide static state: the identifiers of the last order and last client being
 * processed, and a shared list of queue records. Being static, these values are shared by every
 * caller in the process and persist between calls.
 */
using System.Collections.Generic;
using Integradora.Galvovio.Selects;
using Integradora.Galvovio.Tabelas;

namespace Integradora.Galvovio.BelviRix
{
    public class BibliotecaGlobal
    {
        private static string _ultimoPedidoRecebidoProcessando;
        private static string _ultimoClienteRecebidoProcessando;
        private static List<PCEcommercefenrevanfila> _RegistrosFila;

        public static string ultimoPedidoRecebidoProcessando
        {
            get { return _ultimoPedidoRecebidoProcessando; }
            set { _ultimoPedidoRecebidoProcessando = value; }
        }

        public static string ultimoClienteRecebidoProcessando
        {
            get { return _ultimoClienteRecebidoProcessando; }
            set { _ultimoClienteRecebidoProcessando = value; }
        }

        public static List<PCEcommercefenrevanfila> RegistrosFila
        {
            get
            {
                // The list is created on first read, and that same instance is returned
                // afterwards. Callers add and remove through this reference, since there is no
                // setter to replace it.
                if (_RegistrosFila == null)
                    _RegistrosFila = new List<PCEcommercefenrevanfila>();

                return _RegistrosFila;
            }
        }
    }
}
