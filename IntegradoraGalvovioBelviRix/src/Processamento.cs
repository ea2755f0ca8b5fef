/*
 * Runs one send cycle of the integration: Execute posts a notification and calls Send, which calls
 * PCEcommercefenrevanservico.Notificar and then Enviar.Process. Exceptions are caught at each
 * level and written to the log table with the method name, so none reach Execute's caller.
 */
using System;
using Integradora.Biblioteca.Tools;
using Integradora.Galvovio.Selects;
using Integradora.Galvovio.Tabelas;

namespace Integradora.Galvovio.BelviRix
{
    public class Processamento
    {
        public Processamento()
        {
        }

        public void Execute()
        {
            try
            {
                Logs.Notify("Enviando registros...");
                Send();
            }
            catch (Exception ex)
            {
                GerarMensagemErro("Execute", ex.ToString());
            }
        }

        protected void Send()
        {
            // Notificar runs outside the try block, so an exception here leaves Send and is logged
            // by Execute under "Execute" instead of "Send".
            PCEcommercefenrevanservico.Notificar("Servico");
            try
            {
                var processo = new Enviar();
                processo.Process();
            }
            catch (Exception ex)
            {
                GerarMensagemErro("Send", ex.ToString());
            }
        }

        /// <summary>
        /// Follows the same pattern as Send but runs Receber.Process, and logs failures under
        /// "Receive".
        /// </summary>
        protected void Receive()
        {
            PCEcommercefenrevanservico.Notificar("Servico");
            try
            {
                var processo = new Receber();
                processo.Process();
            }
            catch (Exception ex)
            {
                GerarMensagemErro("Receive", ex.ToString());
            }
        }

        private static void GerarMensagemErro(string metodo, string mensagem)
        {
            PCEcommercefenrevanlog.GravarLog("Integradora.Galvovio.BelviRix.Processamento", metodo, mensagem);
        }
    }
}
