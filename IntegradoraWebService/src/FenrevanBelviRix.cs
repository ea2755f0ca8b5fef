/*
 * Extracts the branch code from the user name in an HTTP Basic Authorization header. Whenever the
 * header or the user name lacks the expected shape, it logs the reason and returns an empty
 * string.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Integradora.Galvovio.Tabelas;

namespace Integradora.WebService
{
    public class FenrevanBelviRix
    {
        public static string ObterFilial()
        {
            // Reads the header from the ASP.NET context when one exists, otherwise from the WCF
            // web operation context.
            string autorizacao = System.Web.HttpContext.Current != null ? System.Web.HttpContext.Current.Request.Headers.Get("Authorization") : System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers.Get("Authorization");

            if (String.IsNullOrEmpty(autorizacao))
            {
                GerarMensagemErro("ObterFilial", "Authorization não informado no cabeçalho da requisição");
                return "";
            }

            var basicAuthSegments = autorizacao.Split(new char[] { ' ' });
            if(basicAuthSegments.Count() < 2)
            {
                GerarMensagemErro("ObterFilial", "Autenticação basic não informada!");
                return "";
            }
            // The second space-separated token is Base64-decoded as UTF-8; invalid Base64 throws
            // FormatException to the caller.
            var decodedString = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(basicAuthSegments[1]));
            var parameters = decodedString.Split(new char[] { ':' });
            var userInfo = parameters[0];

            var empresaFilial = userInfo.Split(new char[] { '_' });
            if (empresaFilial.Count() < 2)
            {
                GerarMensagemErro("ObterFilial", string.Format("Nome do usuário fora do padrão, onde deve ser o nome da empresa separado do código da filial, exemplo: DISTRIBUIDORATESTE_1! Texto recebido: {0}", userInfo));
                return "";
            }
            // Only the piece after the first underscore is used: user "DISTRIBUIDORATESTE_1"
            // yields "1", and "A_2_X" yields "2".
            var filial = empresaFilial[1];
            return filial;
        }


		private static void GerarMensagemErro(string metodo, string mensagem)
		{
			Galvovio.Tabelas.PCEcommercefenrevanlog.GravarLog(MethodBase.GetCurrentMethod().DeclaringType.FullName, metodo, mensagem);
		}

	}
}
