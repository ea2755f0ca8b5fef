using System;
using System.IO;

namespace Integradora.Biblioteca.Tools
{
    /// <summary>
    /// Trace and error log in a text file beside the program. Called from parallel workers, so
    /// writes take a lock, and a failed write is dropped instead of thrown.
    /// </summary>
    public static class Logs
    {
        private static readonly object Trava = new object();

        public static void Notify(string mensagem)
        {
            Escrever(mensagem);
        }

        public static void GerarLog(string classe, string metodo, string mensagem, Exception exception)
        {
            Escrever(string.Format("{0}.{1}: {2}{3}", classe, metodo, mensagem, exception == null ? "" : " " + exception));
        }

        private static void Escrever(string texto)
        {
            try
            {
                lock (Trava)
                {
                    string linha = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}", DateTime.Now, texto);
                    Console.WriteLine(linha);
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Integradora.log"), linha + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
