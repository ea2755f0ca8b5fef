/*
 * Serializes any object with XmlSerializer into a file of the given name, creating the folder as
 * needed and logging a failure instead of throwing it.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Integradora.Biblioteca.Tools
{
    /// <summary>
    /// Keeps a copy of each message as xml/&lt;nome&gt;.xml under the program's base directory.
    /// </summary>
    public static class XML
    {
        public static void Export(object objeto, string nomeArquivo)
        {
            try
            {
                string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xml");
                Directory.CreateDirectory(pasta);
                // FileMode.Create replaces an earlier file of the same name, so only the latest
                // copy stays.
                using (var arquivo = new FileStream(Path.Combine(pasta, nomeArquivo + ".xml"), FileMode.Create))
                {
                    new XmlSerializer(objeto.GetType()).Serialize(arquivo, objeto);
                }
            }
            catch (Exception ex)
            {
                Logs.GerarLog("Integradora.Biblioteca.Tools.XML", "Export", nomeArquivo, ex);
            }
        }
    }
}
