using System;
using System.Threading;
using Integradora.Galvovio.BelviRix;

namespace Integradora.Servico
{
    /// <summary>
    /// The sending service: runs the send process at start and then on a fixed interval, until
    /// the program is stopped.
    /// </summary>
    public static class Program
    {
        private static readonly TimeSpan Intervalo = TimeSpan.FromSeconds(30);

        public static void Main()
        {
            var processamento = new Processamento();
            while (true)
            {
                processamento.Execute();
                Thread.Sleep(Intervalo);
            }
        }
    }
}
