/*
 * Holds one configuration row of the PCECOMMERCEFENREVAN table as a plain object. Its private
 * fields back public get/set properties that have no logic of their own. Each property has an
 * XmlElement attribute naming its column and a DataObjectField attribute giving, in order, the
 * primary-key flag, identity flag, nullable flag and length. The static Listar and Existe methods
 * each open a new Persistencia on OracleObjeto's connection string and pass it this type plus a
 * filter written by the caller, while GetTableName supplies the table name to the OracleTable
 * base. The fields fall into repeated groups per sale type, plus two parallel sets of homologa-
 * and producao- settings.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

using Integradora.BancoDados;

namespace Integradora.Galvovio.Tabelas 
{
    /// <summary>
    /// Maps one row of PCECOMMERCEFENREVAN; the XmlType and XmlElement names must match the table
    /// and column names exactly, since the mapping is driven by these attributes.
    /// </summary>
    [XmlType("PCECOMMERCEFENREVAN")]
    public class PCEcommercefenrevan : OracleTable
    {
        /// <summary>
        /// Backing field for the one-character PRODUTO_DISTRIB column. Like every string field
        /// here, it stays null until it is set or loaded.
        /// </summary>
        private string produto_distrib;
        private string coddistrib;
        /// <summary>
        /// The eight codcob_ fields use the suffixes avista, cartao, troca, bonificacao and 07, 14,
        /// 21, 28 dias. The codplpag_ fields below repeat the same eight, so adding a sale type
        /// means adding a field and a property to each group.
        /// </summary>
        private string codcob_avista;
        private string codcob_cartao;
        private string codcob_troca;
        private string codcob_bonificacao;
        private string codcob_07dias;
        private string codcob_14dias;
        private string codcob_21dias;
        private string codcob_28dias;
        /// <summary>
        /// Codfilial, codfilialprinc and codcontabcliente are the only members whose
        /// DataObjectField marks them as primary key, so together they identify the row.
        /// </summary>
        private string codfilial;
        private string codfilialprinc;
        private string codcontabcliente;
        /// <summary>
        /// Only avista and cartao have a codmotbloqueio_ value; the other six suffixes have none.
        /// </summary>
        private decimal codmotbloqueio_avista;
        private decimal codmotbloqueio_cartao;
        private decimal codplpag_avista;
        private decimal codplpag_cartao;
        private decimal codplpag_troca;
        private decimal codplpag_bonificacao;
        private decimal codplpag_07dias;
        private decimal codplpag_14dias;
        private decimal codplpag_21dias;
        private decimal codplpag_28dias;
        /// <summary>
        /// Decimal fields cannot hold null, so an unset codusuarioalt or codusuarioinc reads as 0,
        /// even though their attributes declare the columns nullable.
        /// </summary>
        private decimal codusuarioalt;
        private decimal codusuarioinc;
        private decimal codusur;
        private decimal codpraca;
        private decimal codativi;
        /// <summary>
        /// These two dates use Nullable&lt;DateTime&gt;, so an unset value reads as null rather
        /// than DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> dtalteracao;
        private System.Nullable<System.DateTime> dtinclusao;
        /// <summary>
        /// The homologa- fields hold a one-character flag plus user, password and five WSDL
        /// columns. The producao- fields further down mirror the user, password and WSDL parts with
        /// the same lengths, but have no counterpart to the homologacao flag.
        /// </summary>
        private string homologacao;
        private string homologasenha;
        private string homologausuario;
        private string homologawsdlcliente;
        private string homologawsdlestoque;
        private string homologawsdllimite;
        private string homologawsdlposicao;
        private string homologawsdlpreco;
        private decimal matricula;
        private decimal numdiasestoque;
        private decimal numregiao;
        /// <summary>
        /// numtabela_ covers only six suffixes: avista, cartao and the four dias terms. Unlike
        /// codcob_ and codplpag_, it leaves out troca and bonificacao.
        /// </summary>
        private decimal numtabela_avista;
        private decimal numtabela_cartao;
        private decimal numtabela_07dias;
        private decimal numtabela_14dias;
        private decimal numtabela_21dias;
        private decimal numtabela_28dias;
        private decimal prcestoque;
        private string producaosenha;
        private string producaousuario;
        private string producaowsdlcliente;
        private string producaowsdlestoque;
        private string producaowsdllimite;
        private string producaowsdlposicao;
        private string producaowsdlpreco;


        /// <summary>
        /// Its attributes give length 1 and not nullable, but the setter enforces neither limit, so
        /// longer or null values pass through unchanged.
        /// </summary>
        [XmlElement(ElementName = "PRODUTO_DISTRIB", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public string Produto_distrib
        {
            get { return produto_distrib; }
            set { produto_distrib = value; }
        }

        /// <summary>
        /// Flagged as neither key nor identity, with length 4, like each codcob_ column that
        /// follows.
        /// </summary>
        [XmlElement(ElementName = "CODDISTRIB", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public string Coddistrib
        {
            get { return coddistrib; }
            set { coddistrib = value; }
        }

        /// <summary>
        /// Setting this has no effect on the matching codplpag_ or numtabela_ values; each group
        /// must be kept consistent by whoever fills the object.
        /// </summary>
        [XmlElement(ElementName = "CODCOB_AVISTA", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public string Codcob_Avista
        {
            get { return codcob_avista; }
            set { codcob_avista = value; }
        }

        [XmlElement(ElementName = "CODCOB_CARTAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public string Codcob_Cartao
        {
            get { return codcob_cartao; }
            set { codcob_cartao = value; }
        }

        [XmlElement(ElementName = "CODCOB_TROCA", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public string Codcob_Troca
        {
            get { return codcob_troca; }
            set { codcob_troca = value; }
        }

        [XmlElement(ElementName = "CODCOB_BONIFICACAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public string Codcob_bonificacao
        {
            get { return codcob_bonificacao; }
            set { codcob_bonificacao = value; }
        }

        [XmlElement(ElementName = "CODCOB_07DIAS", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public string Codcob_07dias
        {
            get { return codcob_07dias; }
            set { codcob_07dias = value; }
        }

        [XmlElement(ElementName = "CODCOB_14DIAS", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public string Codcob_14dias
        {
            get { return codcob_14dias; }
            set { codcob_14dias = value; }
        }

        [XmlElement(ElementName = "CODCOB_21DIAS", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public string Codcob_21dias
        {
            get { return codcob_21dias; }
            set { codcob_21dias = value; }
        }

        [XmlElement(ElementName = "CODCOB_28DIAS", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public string Codcob_28dias
        {
            get { return codcob_28dias; }
            set { codcob_28dias = value; }
        }

        /// <summary>
        /// First of the three columns whose first DataObjectField argument is true, marking it as
        /// key; two characters long.
        /// </summary>
        [XmlElement(ElementName = "CODFILIAL", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(true, false, false, 2)]
        public string Codfilial
        {
            get { return codfilial; }
            set { codfilial = value; }
        }

        /// <summary>
        /// Second key column, also two characters.
        /// </summary>
        [XmlElement(ElementName = "CODFILIALPRINC", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(true, false, false, 2)]
        public string Codfilialprinc
        {
            get { return codfilialprinc; }
            set { codfilialprinc = value; }
        }

        /// <summary>
        /// Third key column, length 12, the longest of the key parts.
        /// </summary>
        [XmlElement(ElementName = "CODCONTABCLIENTE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(true, false, false, 12)]
        public string Codcontabcliente
        {
            get { return codcontabcliente; }
            set { codcontabcliente = value; }
        }

        /// <summary>
        /// Mapped to decimal, like every NUMBER column in this class; length 6 and required per its
        /// attributes.
        /// </summary>
        [XmlElement(ElementName = "CODMOTBLOQUEIO_AVISTA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codmotbloqueio_Avista
        {
            get { return codmotbloqueio_avista; }
            set { codmotbloqueio_avista = value; }
        }

        [XmlElement(ElementName = "CODMOTBLOQUEIO_CARTAO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codmotbloqueio_Cartao
        {
            get { return codmotbloqueio_cartao; }
            set { codmotbloqueio_cartao = value; }
        }

        /// <summary>
        /// First of the eight codplpag_ columns, each a NUMBER of length 6 and not nullable.
        /// </summary>
        [XmlElement(ElementName = "CODPLPAG_AVISTA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codplpag_Avista
        {
            get { return codplpag_avista; }
            set { codplpag_avista = value; }
        }

        [XmlElement(ElementName = "CODPLPAG_CARTAO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codplpag_Cartao
        {
            get { return codplpag_cartao; }
            set { codplpag_cartao = value; }
        }

        [XmlElement(ElementName = "CODPLPAG_TROCA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codplpag_Troca
        {
            get { return codplpag_troca; }
            set { codplpag_troca = value; }
        }

        [XmlElement(ElementName = "CODPLPAG_BONIFICACAO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codplpag_bonificacao
        {
            get { return codplpag_bonificacao; }
            set { codplpag_bonificacao = value; }
        }

        [XmlElement(ElementName = "CODPLPAG_07DIAS", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codplpag_07dias
        {
            get { return codplpag_07dias; }
            set { codplpag_07dias = value; }
        }

        [XmlElement(ElementName = "CODPLPAG_14DIAS", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codplpag_14dias
        {
            get { return codplpag_14dias; }
            set { codplpag_14dias = value; }
        }

        [XmlElement(ElementName = "CODPLPAG_21DIAS", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codplpag_21dias
        {
            get { return codplpag_21dias; }
            set { codplpag_21dias = value; }
        }

        [XmlElement(ElementName = "CODPLPAG_28DIAS", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codplpag_28dias
        {
            get { return codplpag_28dias; }
            set { codplpag_28dias = value; }
        }

        /// <summary>
        /// One of three columns here, with Codusuarioinc and Numregiao, whose XmlElement and
        /// DataObjectField both allow null.
        /// </summary>
        [XmlElement(ElementName = "CODUSUARIOALT", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 8)]
        public decimal Codusuarioalt
        {
            get { return codusuarioalt; }
            set { codusuarioalt = value; }
        }

        [XmlElement(ElementName = "CODUSUARIOINC", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 8)]
        public decimal Codusuarioinc
        {
            get { return codusuarioinc; }
            set { codusuarioinc = value; }
        }

        /// <summary>
        /// Codusur, Codpraca and Codativi are NUMBER columns of length 4, required per their
        /// attributes.
        /// </summary>
        [XmlElement(ElementName = "CODUSUR", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public decimal Codusur
        {
            get { return codusur; }
            set { codusur = value; }
        }

        [XmlElement(ElementName = "CODPRACA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public decimal Codpraca
        {
            get { return codpraca; }
            set { codpraca = value; }
        }

        [XmlElement(ElementName = "CODATIVI", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public decimal Codativi
        {
            get { return codativi; }
            set { codativi = value; }
        }

        /// <summary>
        /// Declared not nullable in both attributes, with length 7, while the property type still
        /// accepts null.
        /// </summary>
        [XmlElement(ElementName = "DTALTERACAO", DataType = "DATE", IsNullable = false)]
        [DataObjectField(false, false, false, 7)]
        public System.Nullable<System.DateTime> Dtalteracao
        {
            get { return dtalteracao; }
            set { dtalteracao = value; }
        }

        [XmlElement(ElementName = "DTINCLUSAO", DataType = "DATE", IsNullable = false)]
        [DataObjectField(false, false, false, 7)]
        public System.Nullable<System.DateTime> Dtinclusao
        {
            get { return dtinclusao; }
            set { dtinclusao = value; }
        }

        /// <summary>
        /// One-character flag; nothing in this class reads or interprets its value.
        /// </summary>
        [XmlElement(ElementName = "HOMOLOGACAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public string Homologacao
        {
            get { return homologacao; }
            set { homologacao = value; }
        }

        /// <summary>
        /// The password and user columns are 50 characters; the values are stored and returned
        /// exactly as given.
        /// </summary>
        [XmlElement(ElementName = "HOMOLOGASENHA", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 50)]
        public string Homologasenha
        {
            get { return homologasenha; }
            set { homologasenha = value; }
        }

        [XmlElement(ElementName = "HOMOLOGAUSUARIO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 50)]
        public string Homologausuario
        {
            get { return homologausuario; }
            set { homologausuario = value; }
        }

        /// <summary>
        /// Each WSDL column, here and in the producao set, has length 200.
        /// </summary>
        [XmlElement(ElementName = "HOMOLOGAWSDLCLIENTE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Homologawsdlcliente
        {
            get { return homologawsdlcliente; }
            set { homologawsdlcliente = value; }
        }

        [XmlElement(ElementName = "HOMOLOGAWSDLESTOQUE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Homologawsdlestoque
        {
            get { return homologawsdlestoque; }
            set { homologawsdlestoque = value; }
        }

        [XmlElement(ElementName = "HOMOLOGAWSDLLIMITE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Homologawsdllimite
        {
            get { return homologawsdllimite; }
            set { homologawsdllimite = value; }
        }

        [XmlElement(ElementName = "HOMOLOGAWSDLPOSICAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Homologawsdlposicao
        {
            get { return homologawsdlposicao; }
            set { homologawsdlposicao = value; }
        }

        [XmlElement(ElementName = "HOMOLOGAWSDLPRECO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Homologawsdlpreco
        {
            get { return homologawsdlpreco; }
            set { homologawsdlpreco = value; }
        }

        /// <summary>
        /// NUMBER of length 8, the same width as the two user-code columns.
        /// </summary>
        [XmlElement(ElementName = "MATRICULA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 8)]
        public decimal Matricula
        {
            get { return matricula; }
            set { matricula = value; }
        }

        /// <summary>
        /// NUMBER of length 4, required.
        /// </summary>
        [XmlElement(ElementName = "NUMDIASESTOQUE", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 4)]
        public decimal Numdiasestoque
        {
            get { return numdiasestoque; }
            set { numdiasestoque = value; }
        }

        /// <summary>
        /// Nullable region number; as with the user codes, an unset decimal reads as 0.
        /// </summary>
        [XmlElement(ElementName = "NUMREGIAO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 6)]
        public decimal Numregiao
        {
            get { return numregiao; }
            set { numregiao = value; }
        }

        /// <summary>
        /// All six numtabela_ columns are NUMBER of length 1.
        /// </summary>
        [XmlElement(ElementName = "NUMTABELA_AVISTA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public decimal Numtabela_Avista
        {
            get { return numtabela_avista; }
            set { numtabela_avista = value; }
        }

        [XmlElement(ElementName = "NUMTABELA_CARTAO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public decimal Numtabela_Cartao
        {
            get { return numtabela_cartao; }
            set { numtabela_cartao = value; }
        }

        [XmlElement(ElementName = "NUMTABELA_07DIAS", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public decimal Numtabela_07dias
        {
            get { return numtabela_07dias; }
            set { numtabela_07dias = value; }
        }

        [XmlElement(ElementName = "NUMTABELA_14DIAS", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public decimal Numtabela_14dias
        {
            get { return numtabela_14dias; }
            set { numtabela_14dias = value; }
        }

        [XmlElement(ElementName = "NUMTABELA_21DIAS", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public decimal Numtabela_21dias
        {
            get { return numtabela_21dias; }
            set { numtabela_21dias = value; }
        }

        [XmlElement(ElementName = "NUMTABELA_28DIAS", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public decimal Numtabela_28dias
        {
            get { return numtabela_28dias; }
            set { numtabela_28dias = value; }
        }

        /// <summary>
        /// Length 12, the widest numeric column in the class.
        /// </summary>
        [XmlElement(ElementName = "PRCESTOQUE", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 12)]
        public decimal Prcestoque
        {
            get { return prcestoque; }
            set { prcestoque = value; }
        }

        /// <summary>
        /// Production counterparts of the homologa- user and password, with the same 50-character
        /// length.
        /// </summary>
        [XmlElement(ElementName = "PRODUCAOSENHA", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 50)]
        public string Producaosenha
        {
            get { return producaosenha; }
            set { producaosenha = value; }
        }

        [XmlElement(ElementName = "PRODUCAOUSUARIO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 50)]
        public string Producaousuario
        {
            get { return producaousuario; }
            set { producaousuario = value; }
        }

        [XmlElement(ElementName = "PRODUCAOWSDLCLIENTE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Producaowsdlcliente
        {
            get { return producaowsdlcliente; }
            set { producaowsdlcliente = value; }
        }

        /// <summary>
        /// Production WSDL column of length 200, mirroring HOMOLOGAWSDLESTOQUE.
        /// </summary>
        [XmlElement(ElementName = "PRODUCAOWSDLESTOQUE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Producaowsdlestoque
        {
            get { return producaowsdlestoque; }
            set { producaowsdlestoque = value; }
        }

        [XmlElement(ElementName = "PRODUCAOWSDLLIMITE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Producaowsdllimite
        {
            get { return producaowsdllimite; }
            set { producaowsdllimite = value; }
        }

        [XmlElement(ElementName = "PRODUCAOWSDLPOSICAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Producaowsdlposicao
        {
            get { return producaowsdlposicao; }
            set { producaowsdlposicao = value; }
        }

        [XmlElement(ElementName = "PRODUCAOWSDLPRECO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 200)]
        public string Producaowsdlpreco
        {
            get { return producaowsdlpreco; }
            set { producaowsdlpreco = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances, so this must
        /// stay even though it does nothing.
        /// </summary>
        public PCEcommercefenrevan()
        {
        }
        
        /// <summary>
        /// Returns the same literal as the XmlType attribute, so the two must be changed together.
        /// </summary>
        public override string GetTableName()
        {
	        return "PCECOMMERCEFENREVAN";
        }

		/// <summary>
		/// Creates a new Persistencia on every call and passes the where text through unchanged.
		/// Callers must therefore supply a valid condition on this table's column names and quote
		/// any literals themselves.
		/// </summary>
		public static List<PCEcommercefenrevan> Listar(string where)
		{
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Listar<PCEcommercefenrevan>(where);
		}

        /// <summary>
        /// The condition 1=1 is true for every row, so this overload returns the whole table.
        /// </summary>
        public static List<PCEcommercefenrevan> Listar()
        {
            return Listar("1=1");
        }
        
        /// <summary>
        /// Same setup as Listar, but it only asks whether any row matches the filter.
        /// </summary>
        public static bool Existe(string where)
		{
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Existe<PCEcommercefenrevan>(where);
		}
    }
}
