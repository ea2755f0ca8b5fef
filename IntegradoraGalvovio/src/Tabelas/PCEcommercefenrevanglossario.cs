/*
 * Represents one row of PCECOMMERCEFENREVANGLOSSARIO, pairing a code of up to 10 characters with
 * an error text of up to 1000 and a solution text of up to 2000. Besides the usual Listar and
 * Existe, GerarGlossario seeds the table by calling GravarItem. GravarItem looks up the code,
 * creates a new instance when none is found, overwrites both texts and calls Gravar.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

using Integradora.BancoDados;

namespace Integradora.Galvovio.Tabelas 
{
    /// <summary>
    /// Maps PCECOMMERCEFENREVANGLOSSARIO, keyed by the error code alone, so each code has exactly
    /// one message and solution.
    /// </summary>
    [XmlType("PCECOMMERCEFENREVANGLOSSARIO")]
    public class PCEcommercefenrevanglossario : OracleTable
    {
        private string codigo;
        private string erro;
        private string solucao;


        [XmlElement(ElementName = "CODIGO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(true, false, false, 10)]
        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        [XmlElement(ElementName = "ERRO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 1000)]
        public string Erro
        {
            get { return erro; }
            set { erro = value; }
        }

        [XmlElement(ElementName = "SOLUCAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 2000)]
        public string Solucao
        {
            get { return solucao; }
            set { solucao = value; }
        }

        public PCEcommercefenrevanglossario()
        {
        }
        
        public override string GetTableName()
        {
	        return "PCECOMMERCEFENREVANGLOSSARIO";
        }

		public static List<PCEcommercefenrevanglossario> Listar(string where)
		{
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Listar<PCEcommercefenrevanglossario>(where);
		}

        public static List<PCEcommercefenrevanglossario> Listar()
        {
            return Listar("1=1");
        }
        
        public static bool Existe(string where)
		{
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Existe<PCEcommercefenrevanglossario>(where);
		}

        private static void GravarItem(string codigoErro, string msgErro, string msgSolucao)
        {
            // Single quotes are doubled for the SQL literal, so O'X is searched as CODIGO =
            // 'O''X', and a null code is searched as an empty string. FirstOrDefault yields null
            // when no row matches.
            var item = Listar(string.Format("CODIGO = '{0}'", (codigoErro ?? string.Empty).Replace("'", "''"))).FirstOrDefault();
            if (item == null) {
                item = new PCEcommercefenrevanglossario();
                // Only a new item gets its code assigned; a found item keeps the code it was
                // loaded with.
                item.Codigo = codigoErro;
            }

            // The texts are replaced on every call, so running GerarGlossario again refreshes the
            // message and solution of an existing code.
            item.Erro = msgErro;
            item.Solucao = msgSolucao;

            item.Gravar();
        }

        public static void GerarGlossario()
        {
            // The only entry this method writes; each further code needs its own GravarItem call
            // here.
            GravarItem("EC-00000", "Erro não catalogado", "Entre em contato com o suporte técnico");
        }
    }
}
