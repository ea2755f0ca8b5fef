/*
 * Lists the sale conditions that apply today to clients of the QUARETRA system, as CONDICAOVENDA
 * XML objects. Listar and Existe open a Persistencia on OracleObjeto's connection string, and
 * Listar passes GetSelect's text along with the caller's where clause. Each result row pairs one
 * condition with one client, and the client is identified by its PCCLIENT ROWID and its
 * digits-only CNPJ_CPF.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Integradora.BancoDados;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// Classe que representa uma condição de venda de um cliente
    /// </summary>
    [System.Xml.Serialization.XmlType("CONDICAOVENDA")]
    public class CondicaoVenda : OracleSelect
    {
        /// <summary>
        /// Backing fields. OID holds the ROWID of the client's PCCLIENT row, not of the condition,
        /// so it equals Cliente.OID for the same client.
        /// </summary>
        private string oid;
        private decimal codcondicaovenda;
        private DateTime? dtvalidinicial;
        private DateTime? dtvalidfinal;
        private string cnpj_cpf;
        private string descricao;

        [System.Xml.Serialization.XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        /// <summary>
        /// DataObjectField marks this property and Descricao as not nullable, with lengths 20 and
        /// 40.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "CODCONDICAOVENDA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal CodCondicaoVenda
        {
            get
            {
                return this.codcondicaovenda;
            }
            set
            {
                this.codcondicaovenda = value;
            }
        }

        /// <summary>
        /// The query keeps only conditions whose start and end dates enclose today. A NULL bound
        /// makes BETWEEN not true, so listed rows have both dates set.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "DTVALIDINICIAL", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public DateTime? DtValidInicial
        {
            get
            {
                return this.dtvalidinicial;
            }
            set
            {
                this.dtvalidinicial = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "DTVALIDFINAL", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public DateTime? DtValidFinall
        {
            get
            {
                return this.dtvalidfinal;
            }
            set
            {
                this.dtvalidfinal = value;
            }
        }

        /// <summary>
        /// Digits only, taken from VIEW_OL_CLIENTE.CGCENT, in the same form as Cliente.CNPJ_CPF.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "CNPJ_CPF", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CNPJ_CPF
        {
            get
            {
                return this.cnpj_cpf;
            }
            set
            {
                this.cnpj_cpf = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "DESCRICAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 40)]
        public string Descricao
        {
            get
            {
                return this.descricao;
            }
            set
            {
                this.descricao = value;
            }
        }

        public CondicaoVenda()
        {

        }

        /// <summary>
        /// Consulta Condições de Venda passando a Clausula Where
        /// </summary>
        /// <param name="where">Clausula Where</param>
        /// <returns>CondicaoVenda</returns>
        public static List<CondicaoVenda> Listar(string where)
        {
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            // The flag passed to GetSelect is true only for a where of exactly "1=1". Unlike
            // Cliente, this calls Persistencia.Listar without paging arguments.
            return db.Listar<CondicaoVenda>(GetSelect(where == "1=1"), where);
        }

        /// <summary>
        /// Listar as Condições de Venda.
        /// </summary>
        /// <returns>Lista de Condições de Venda</returns>
        public static List<CondicaoVenda> Listar()
        {
            return Listar("1=1");
        }

        /// <summary>
        /// Verifica se existe CondicaoVenda
        /// </summary>
        /// <returns>Se existir, TRUE, se não, FALSE</returns>
        public static bool Existe(string where)
        {
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            return db.Existe<CondicaoVenda>(where);
        }

        /// <summary>
        /// Joins the condition view to its per-client view, to the client view and to PCCLIENT,
        /// matching on CODSISTEMA, CODCONDICAOVENDA and CODCLI, and keeps only CODSISTEMA
        /// 'QUARETRA'. BETWEEN is inclusive: a condition valid from day 1 to day 10 is returned on
        /// day 10 but not on day 11. TRUNC(SYSDATE) compares today at midnight. DISTINCT removes
        /// identical rows that the joins repeat.
        /// </summary>
        public static string GetSelect(bool usaLimiteCadastro)
        {
            var select = @"SELECT DISTINCT 
                                     VIEW_OL_CONDVENDA.CODCONDICAOVENDA
                                   , VIEW_OL_CONDVENDA.DESCRICAO
                                   , VIEW_OL_CONDVENDA.DTVALIDINICIAL
                                   , VIEW_OL_CONDVENDA.DTVALIDFINAL
                                   , VIEW_OL_CONDVENDACLI.CODCLI
                                   , REGEXP_REPLACE(VIEW_OL_CLIENTE.CGCENT, '[^0-9]','')  AS CNPJ_CPF
                                   , PCCLIENT.ROWID OID  
                                FROM VIEW_OL_CONDVENDA
                                   , VIEW_OL_CONDVENDACLI
                                   , VIEW_OL_CLIENTE
                                   , PCCLIENT
                               WHERE (VIEW_OL_CONDVENDA.CODSISTEMA    = 'QUARETRA')
                                 AND (VIEW_OL_CONDVENDACLI.CODSISTEMA = VIEW_OL_CONDVENDA.CODSISTEMA)
                                 AND (VIEW_OL_CONDVENDACLI.CODCONDICAOVENDA = VIEW_OL_CONDVENDA.CODCONDICAOVENDA)
                                 AND (VIEW_OL_CLIENTE.CODSISTEMA      = VIEW_OL_CONDVENDACLI.CODSISTEMA)
                                 AND (VIEW_OL_CLIENTE.CODCLI          = VIEW_OL_CONDVENDACLI.CODCLI)
                                 AND (VIEW_OL_CLIENTE.CODCLI          = PCCLIENT.CODCLI)
                                 AND (TRUNC(SYSDATE) BETWEEN VIEW_OL_CONDVENDA.DTVALIDINICIAL AND VIEW_OL_CONDVENDA.DTVALIDFINAL) ";

            return select;
        }
    }
}
