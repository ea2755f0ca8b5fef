/*
 * Turns the rows of two Oracle queries into Boleto objects. Both queries read PCPREST and join it
 * with PCFILIAL, PCCLIENT and order tables, and each property's XmlElement name equals a column
 * alias in them. Listar and ListarDistribuicao create a new Persistencia from
 * OracleObjeto.GetStringConnection(), hand it the SQL text from GetSelect or GetSelectDistribuicao
 * together with the caller's where condition, and return the list that Persistencia.Listar<Boleto>
 * produces. The parameterless Listar forwards to Listar with the always-true condition 1=1, and
 * Existe asks Persistencia whether any Boleto matches a condition. The class keeps no static
 * fields, so these calls need no particular order.
 */
using System.ComponentModel;
using System.Collections.Generic;
using Integradora.BancoDados;

using System;
using System.Xml.Serialization;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// XmlType makes XmlSerializer name this type BOLETO. On every property below, DataObjectField
    /// states primaryKey false, isIdentity false, isNullable true and a length, which is 100
    /// everywhere except OID.
    /// </summary>
    [XmlType("BOLETO")]
    public class Boleto : OracleSelect
    {
        /// <summary>
        /// Both queries fill the OID alias with PCPREST.ROWID, the Oracle address of the PCPREST
        /// row, so it ties a Boleto back to that row; it is kept as a string and not flagged as a
        /// key.
        /// </summary>
        private string oid;

        [XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get
            {
                return oid;
            }
            set
            {
                oid = value;
            }
        }
        /// <summary>
        /// This and the following properties through BeneficiarioUF come from PCFILIAL, which each
        /// query joins with PCPREST.CODFILIAL = PCFILIAL.CODIGO; this one holds PCFILIAL.CGC.
        /// </summary>
        private string beneficiariocnpj_cpf;

        [XmlElement(ElementName = "BENEFICIARIOCNPJ_CPF", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string BeneficiarioCNPJ_CPF
        {
            get
            {
                return beneficiariocnpj_cpf;
            }
            set
            {
                beneficiariocnpj_cpf = value;
            }
        }
        /// <summary>
        /// Holds PCFILIAL.RAZAOSOCIAL, the same column both queries also alias as NOMESACADOR, so
        /// for rows read by these queries this value and NomeSacador are equal.
        /// </summary>
        private string beneficiarionome;

        [XmlElement(ElementName = "BENEFICIARIONOME", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string BeneficiarioNome
        {
            get
            {
                return beneficiarionome;
            }
            set
            {
                beneficiarionome = value;
            }
        }
        /// <summary>
        /// Holds PCFILIAL.CODIGO, which the join makes equal to the CODFILIAL of the PCPREST row;
        /// it is typed string here even though it is a join column.
        /// </summary>
        private string beneficiariocodigo;

        [XmlElement(ElementName = "BENEFICIARIOCODIGO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string BeneficiarioCodigo
        {
            get
            {
                return beneficiariocodigo;
            }
            set
            {
                beneficiariocodigo = value;
            }
        }
        /// <summary>
        /// BeneficiarioEndereco through BeneficiarioUF copy PCFILIAL.ENDERECO, BAIRRO, CEP, CIDADE
        /// and UF unchanged into strings.
        /// </summary>
        private string beneficiarioendereco;

        [XmlElement(ElementName = "BENEFICIARIOENDERECO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string BeneficiarioEndereco
        {
            get
            {
                return beneficiarioendereco;
            }
            set
            {
                beneficiarioendereco = value;
            }
        }
        private string beneficiariobairro;

        [XmlElement(ElementName = "BENEFICIARIOBAIRRO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string BeneficiarioBairro
        {
            get
            {
                return beneficiariobairro;
            }
            set
            {
                beneficiariobairro = value;
            }
        }
        private string beneficiariocep;

        [XmlElement(ElementName = "BENEFICIARIOCEP", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string BeneficiarioCEP
        {
            get
            {
                return beneficiariocep;
            }
            set
            {
                beneficiariocep = value;
            }
        }
        private string beneficiariocidade;

        [XmlElement(ElementName = "BENEFICIARIOCIDADE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string BeneficiarioCidade
        {
            get
            {
                return beneficiariocidade;
            }
            set
            {
                beneficiariocidade = value;
            }
        }
        private string beneficiariouf;

        [XmlElement(ElementName = "BENEFICIARIOUF", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string BeneficiarioUF
        {
            get
            {
                return beneficiariouf;
            }
            set
            {
                beneficiariouf = value;
            }
        }
        /// <summary>
        /// Pagador properties through PagadorUF come from PCCLIENT, joined on PCPREST.CODCLI =
        /// PCCLIENT.CODCLI; this one holds PCCLIENT.CGCENT. GetSelectDistribuicao also requires
        /// PCPEDC.CODCLI to be that same client.
        /// </summary>
        private string pagadorcnpj_cpf;

        [XmlElement(ElementName = "PAGADORCNPJ_CPF", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string PagadorCNPJ_CPF
        {
            get
            {
                return pagadorcnpj_cpf;
            }
            set
            {
                pagadorcnpj_cpf = value;
            }
        }
        private string pagadornome;

        [XmlElement(ElementName = "PAGADORNOME", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string PagadorNome
        {
            get
            {
                return pagadornome;
            }
            set
            {
                pagadornome = value;
            }
        }
        /// <summary>
        /// Holds PCCLIENT.TIPOFJ as returned, with no conversion or validation in this class.
        /// </summary>
        private string pagadortipopessoa;

        [XmlElement(ElementName = "PAGADORTIPOPESSOA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string PagadorTipoPessoa
        {
            get
            {
                return pagadortipopessoa;
            }
            set
            {
                pagadortipopessoa = value;
            }
        }
        /// <summary>
        /// A non-nullable decimal holding PCCLIENT.CODCLI, the client join column; a new Boleto
        /// reads 0 here, whereas the string properties start as null.
        /// </summary>
        private decimal pagadorcodigo;

        [XmlElement(ElementName = "PAGADORCODIGO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal PagadorCodigo
        {
            get
            {
                return pagadorcodigo;
            }
            set
            {
                pagadorcodigo = value;
            }
        }
        /// <summary>
        /// PagadorEndereco, PagadorBairro, PagadorCEP, PagadorCidade and PagadorUF map in order to
        /// PCCLIENT.ENDERENT, BAIRROENT, CEPENT, MUNICENT and ESTENT.
        /// </summary>
        private string pagadorendereco;

        [XmlElement(ElementName = "PAGADORENDERECO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string PagadorEndereco
        {
            get
            {
                return pagadorendereco;
            }
            set
            {
                pagadorendereco = value;
            }
        }
        private string pagadorbairro;

        [XmlElement(ElementName = "PAGADORBAIRRO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string PagadorBairro
        {
            get
            {
                return pagadorbairro;
            }
            set
            {
                pagadorbairro = value;
            }
        }
        private string pagadorcep;

        [XmlElement(ElementName = "PAGADORCEP", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string PagadorCEP
        {
            get
            {
                return pagadorcep;
            }
            set
            {
                pagadorcep = value;
            }
        }
        private string pagadorcidade;

        [XmlElement(ElementName = "PAGADORCIDADE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string PagadorCidade
        {
            get
            {
                return pagadorcidade;
            }
            set
            {
                pagadorcidade = value;
            }
        }
        private string pagadoruf;

        [XmlElement(ElementName = "PAGADORUF", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string PagadorUF
        {
            get
            {
                return pagadoruf;
            }
            set
            {
                pagadoruf = value;
            }
        }
        /// <summary>
        /// Both queries select TO_CHAR(PCPREST.CODBARRA), so the value already arrives as text and
        /// fits this string property whatever the column's own type is.
        /// </summary>
        private string codbarra;

        [XmlElement(ElementName = "CODBARRA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CodBarra
        {
            get
            {
                return codbarra;
            }
            set
            {
                codbarra = value;
            }
        }
        /// <summary>
        /// ValorTitulo and NumeroBanco are non-nullable decimals from PCPREST.VALOR and
        /// PCPREST.NUMBANCO; both start at 0 on a new instance rather than null.
        /// </summary>
        private decimal valortitulo;

        [XmlElement(ElementName = "VALORTITULO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal ValorTitulo
        {
            get
            {
                return valortitulo;
            }
            set
            {
                valortitulo = value;
            }
        }
        private decimal numerobanco;

        [XmlElement(ElementName = "NUMEROBANCO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal NumeroBanco
        {
            get
            {
                return numerobanco;
            }
            set
            {
                numerobanco = value;
            }
        }
        /// <summary>
        /// CodigoCarteira, NumeroCarteira, VariacaoCarteira and NumeroConvenio are selected as a
        /// literal NULL in both queries, so the database supplies no value for them and anything
        /// they hold must be assigned in code.
        /// </summary>
        private string codigocarteira;

        [XmlElement(ElementName = "CODIGOCARTEIRA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CodigoCarteira
        {
            get
            {
                return codigocarteira;
            }
            set
            {
                codigocarteira = value;
            }
        }
        private string numerocarteira;

        [XmlElement(ElementName = "NUMEROCARTEIRA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string NumeroCarteira
        {
            get
            {
                return numerocarteira;
            }
            set
            {
                numerocarteira = value;
            }
        }
        private string variacaocarteira;

        [XmlElement(ElementName = "VARIACAOCARTEIRA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string VariacaoCarteira
        {
            get
            {
                return variacaocarteira;
            }
            set
            {
                variacaocarteira = value;
            }
        }
        /// <summary>
        /// Holds PCPREST.CODCOB. Both queries exclude the CODCOB values CANC, DESD and ESTR, and
        /// they also exclude a row whose CODCOB is null, because NULL NOT IN (...) is never true in
        /// SQL. Query results therefore carry a non-null code other than those three.
        /// </summary>
        private string especiedocumento;

        [XmlElement(ElementName = "ESPECIEDOCUMENTO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string EspecieDocumento
        {
            get
            {
                return especiedocumento;
            }
            set
            {
                especiedocumento = value;
            }
        }
        /// <summary>
        /// LinhaDigitavel, NumeroAgencia, NumeroConta and DigitoConta copy PCPREST.LINHADIG,
        /// NUMAGENCIA, NUMCONTACORRENTE and DVCONTA one to one, all as strings.
        /// </summary>
        private string linhadigitavel;

        [XmlElement(ElementName = "LINHADIGITAVEL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string LinhaDigitavel
        {
            get
            {
                return linhadigitavel;
            }
            set
            {
                linhadigitavel = value;
            }
        }
        private string numeroagencia;

        [XmlElement(ElementName = "NUMEROAGENCIA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string NumeroAgencia
        {
            get
            {
                return numeroagencia;
            }
            set
            {
                numeroagencia = value;
            }
        }
        private string numeroconta;

        [XmlElement(ElementName = "NUMEROCONTA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string NumeroConta
        {
            get
            {
                return numeroconta;
            }
            set
            {
                numeroconta = value;
            }
        }
        private string digitoconta;

        [XmlElement(ElementName = "DIGITOCONTA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string DigitoConta
        {
            get
            {
                return digitoconta;
            }
            set
            {
                digitoconta = value;
            }
        }
        private string numeroconvenio;

        [XmlElement(ElementName = "NUMEROCONVENIO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string NumeroConvenio
        {
            get
            {
                return numeroconvenio;
            }
            set
            {
                numeroconvenio = value;
            }
        }
        /// <summary>
        /// Filled from PCFILIAL.RAZAOSOCIAL, not from any PCCLIENT column, so it carries the same
        /// text as BeneficiarioNome.
        /// </summary>
        private string nomesacador;

        [XmlElement(ElementName = "NOMESACADOR", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string NomeSacador
        {
            get
            {
                return nomesacador;
            }
            set
            {
                nomesacador = value;
            }
        }
        /// <summary>
        /// DataVencimento, DataEmissao and DataPagamento are DateTime? values from PCPREST.DTVENC,
        /// DTEMISSAO and DTPAG, so each can hold no date when its column is null.
        /// </summary>
        private DateTime? datavencimento;

        [XmlElement(ElementName = "DATAVENCIMENTO", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public DateTime? DataVencimento
        {
            get
            {
                return datavencimento;
            }
            set
            {
                datavencimento = value;
            }
        }
        private DateTime? dataemissao;

        [XmlElement(ElementName = "DATAEMISSAO ", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public DateTime? DataEmissao
        {
            get
            {
                return dataemissao;
            }
            set
            {
                dataemissao = value;
            }
        }
        private DateTime? datapagamento;

        [XmlElement(ElementName = "DATAPAGAMENTO ", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public DateTime? DataPagamento
        {
            get
            {
                return datapagamento;
            }
            set
            {
                datapagamento = value;
            }
        }


        #region Construtores
        /// <summary>
        /// Construtor da Classe
        /// </summary>
        public Boleto() 
        {
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Retorna um List com o objeto Boleto para um determinado where
        /// </summary>
        /// <param name="where">Condição SQL</param>
        /// <returns>List<Objeto></returns>
        public static List<Boleto> Listar(string where)
        {
            // where is a bare condition, as the doc comment and the 1=1 sent by the parameterless
            // overload show. It is passed unchanged beside GetSelect's text, which already holds
            // its own WHERE clause, and each call builds a fresh Persistencia with no reuse
            // between calls.
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Listar<Boleto>(Boleto.GetSelect(), where);
        }

        /// <summary>
        /// Works like Listar(where) but hands Persistencia the GetSelectDistribuicao text, so the
        /// caller's condition travels with a query already limited by the INTEGRADORA and
        /// PCPEDCTEMP conditions.
        /// </summary>
        public static List<Boleto> ListarDistribuicao(string where)
        {
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Listar<Boleto>(Boleto.GetSelectDistribuicao(), where);
        }

        /// <summary>
        /// Retorna um List com o objeto Boleto
        /// </summary>
        /// <returns>List<Objeto></returns>
        public static List<Boleto> Listar()
        {
            // 1=1 is true for every row, so this returns whatever GetSelect's own joins and
            // filters admit, with no extra restriction.
            return Boleto.Listar("1=1");
        }

        /// <summary>
        /// Verifica se determinado objeto existe atendendo ao where
        /// </summary>
        /// <param name="where">Condição do SQL</param>
        /// <returns></returns>
        public static bool Existe(string where)
        {
            // Unlike the Listar methods, it passes no SELECT text, only the Boleto type and the
            // condition, so the query that the existence check runs is built inside Persistencia
            // rather than taken from GetSelect.
            Persistencia p = new Persistencia(OracleObjeto.GetStringConnection());
            return p.Existe<Boleto>(where);
        }

        /// <summary>
        /// Retorna o SQL do Objeto
        /// </summary>
        /// <returns></returns>
        public static string GetSelect()
        {
            // The FROM list, with equality conditions in WHERE, works as inner joins. A PCPREST
            // row with no matching PCCLIENT, PCFILIAL, PCPEDC or PCPEDCOPERLOG row is left out, as
            // is any row with DTCANCEL set. PCPEDCOPERLOG is matched only on NUMPEDCLI, so if two
            // of its rows share the NUMPEDCLI of one order, that PCPREST row comes back twice with
            // the same OID.
            string sqlcmd = 
@"SELECT PCPREST.ROWID OID
                                   , PCFILIAL.CGC BENEFICIARIOCNPJ_CPF
                                   , PCFILIAL.RAZAOSOCIAL BENEFICIARIONOME
                                   , PCFILIAL.CODIGO BENEFICIARIOCODIGO
                                   , PCFILIAL.ENDERECO BENEFICIARIOENDERECO
                                   , PCFILIAL.BAIRRO BENEFICIARIOBAIRRO
                                   , PCFILIAL.CEP BENEFICIARIOCEP
                                   , PCFILIAL.CIDADE BENEFICIARIOCIDADE
                                   , PCFILIAL.UF BENEFICIARIOUF
                                   , PCCLIENT.CGCENT PAGADORCNPJ_CPF
                                   , PCCLIENT.CLIENTE PAGADORNOME
                                   , PCCLIENT.TIPOFJ PAGADORTIPOPESSOA
                                   , PCCLIENT.CODCLI PAGADORCODIGO
                                   , PCCLIENT.ENDERENT PAGADORENDERECO
                                   , PCCLIENT.BAIRROENT PAGADORBAIRRO
                                   , PCCLIENT.CEPENT PAGADORCEP
                                   , PCCLIENT.MUNICENT PAGADORCIDADE
                                   , PCCLIENT.ESTENT PAGADORUF
                                   , TO_CHAR(PCPREST.CODBARRA) CODBARRA
                                   , PCPREST.VALOR VALORTITULO
                                   , PCPREST.NUMBANCO NUMEROBANCO
                                   , NULL CODIGOCARTEIRA
                                   , NULL NUMEROCARTEIRA
                                   , NULL VARIACAOCARTEIRA
                                   , PCPREST.CODCOB ESPECIEDOCUMENTO
                                   , PCPREST.LINHADIG LINHADIGITAVEL
                                   , PCPREST.NUMAGENCIA NUMEROAGENCIA
                                   , PCPREST.NUMCONTACORRENTE NUMEROCONTA
                                   , PCPREST.DVCONTA DIGITOCONTA
                                   , PCPREST.NUMPED
                                   , NULL NUMEROCONVENIO
                                   , PCFILIAL.RAZAOSOCIAL NOMESACADOR
                                   , PCPREST.DTVENC DATAVENCIMENTO
                                   , PCPREST.DTEMISSAO DATAEMISSAO
                                   , PCPREST.DTPAG DATAPAGAMENTO
                                FROM PCPREST
                                   , PCFILIAL
                                   , PCCLIENT
                                   , PCPEDC
                                   , PCPEDCOPERLOG
                               WHERE PCPREST.CODCOB NOT IN ('CANC', 'DESD', 'ESTR') 
                                 AND PCPREST.DTCANCEL IS NULL 
                                 AND PCPREST.CODCLI = PCCLIENT.CODCLI 
                                 AND PCPREST.CODFILIAL = PCFILIAL.CODIGO
                                 AND PCPREST.NUMPED = PCPEDC.NUMPED
                                 AND PCPEDC.NUMPEDCLI = PCPEDCOPERLOG.NUMPEDCLI ";
            return sqlcmd;
        }

        /// <summary>
        /// Differs from GetSelect in four ways: it joins PCPEDCTEMP instead of PCPEDCOPERLOG, it
        /// also selects PCPEDC.NUMPEDCLI, it matches PCPEDC to the PCPREST row on CODCLI, CODFILIAL
        /// and NUMTRANSVENDA as well as NUMPED, and it keeps only orders with
        /// NVL(PCPEDC.INTEGRADORA, 0) = 9. NVL turns a null INTEGRADORA into 0, so such orders are
        /// excluded, while an order with INTEGRADORA 9 passes. As with GetSelect, two PCPEDCTEMP
        /// rows with the same NUMPEDCLI repeat a PCPREST row.
        /// </summary>
        public static string GetSelectDistribuicao()
        {
            string sqlcmd =
@"SELECT PCPREST.ROWID OID,
                            PCFILIAL.CGC BENEFICIARIOCNPJ_CPF,
                            PCFILIAL.RAZAOSOCIAL BENEFICIARIONOME,
                            PCFILIAL.CODIGO BENEFICIARIOCODIGO,
                            PCFILIAL.ENDERECO BENEFICIARIOENDERECO,
                            PCFILIAL.BAIRRO BENEFICIARIOBAIRRO,
                            PCFILIAL.CEP BENEFICIARIOCEP,
                            PCFILIAL.CIDADE BENEFICIARIOCIDADE,
                            PCFILIAL.UF BENEFICIARIOUF,
                            PCCLIENT.CGCENT PAGADORCNPJ_CPF,
                            PCCLIENT.CLIENTE PAGADORNOME,
                            PCCLIENT.TIPOFJ PAGADORTIPOPESSOA,
                            PCCLIENT.CODCLI PAGADORCODIGO,
                            PCCLIENT.ENDERENT PAGADORENDERECO,
                            PCCLIENT.BAIRROENT PAGADORBAIRRO,
                            PCCLIENT.CEPENT PAGADORCEP,
                            PCCLIENT.MUNICENT PAGADORCIDADE,
                            PCCLIENT.ESTENT PAGADORUF,
                            TO_CHAR(PCPREST.CODBARRA) CODBARRA,
                            PCPREST.VALOR VALORTITULO,
                            PCPREST.NUMBANCO NUMEROBANCO,
                            NULL CODIGOCARTEIRA,
                            NULL NUMEROCARTEIRA,
                            NULL VARIACAOCARTEIRA,
                            PCPREST.CODCOB ESPECIEDOCUMENTO,
                            PCPREST.LINHADIG LINHADIGITAVEL,
                            PCPREST.NUMAGENCIA NUMEROAGENCIA,
                            PCPREST.NUMCONTACORRENTE NUMEROCONTA,
                            PCPREST.DVCONTA DIGITOCONTA,
                            PCPREST.NUMPED,
                            PCPEDC.NUMPEDCLI,
                            NULL NUMEROCONVENIO,
                            PCFILIAL.RAZAOSOCIAL NOMESACADOR,
                            PCPREST.DTVENC DATAVENCIMENTO,
                            PCPREST.DTEMISSAO DATAEMISSAO,
                            PCPREST.DTPAG DATAPAGAMENTO
                            FROM PCPREST, PCFILIAL, PCCLIENT, PCPEDC, PCPEDCTEMP
                            WHERE PCPREST.CODCOB NOT IN ('CANC', 'DESD', 'ESTR')
                            AND PCPREST.DTCANCEL IS NULL
                            AND PCPREST.CODCLI = PCCLIENT.CODCLI
                            AND PCPEDC.CODCLI = PCPREST.CODCLI
                            AND PCPREST.CODFILIAL = PCFILIAL.CODIGO
                            AND PCFILIAL.CODIGO = PCPEDC.CODFILIAL
                            AND NVL(PCPEDC.INTEGRADORA, 0) = 9
                            AND PCPREST.NUMTRANSVENDA = PCPEDC.NUMTRANSVENDA
                            AND PCPREST.NUMPED = PCPEDC.NUMPED
                            AND PCPEDCTEMP.NUMPEDCLI = PCPEDC.NUMPEDCLI ";
            return sqlcmd;
        }
        #endregion
    }
}
