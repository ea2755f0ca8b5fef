/*
 * Represents one pairing of a client with a sales representative, read from Oracle and
 * serializable to XML under upper-case element names. Each static method builds a new Persistencia
 * from OracleObjeto's connection string. The listing methods hand it a query from GetSelect or
 * GetSelectDistribuicao plus the caller's condition, while Existe hands it only the condition.
 * GetSelect limits pairs to the QUARETRA system views and removes duplicates.
 * GetSelectDistribuicao reads the base tables and matches all three representative slots of a
 * client.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Integradora.BancoDados;
using System.Xml.Serialization;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// Each XmlElement name below matches a column alias produced by GetSelect (OID, NOME,
    /// CODCLIENTE, CODVENDEDOR, CODFILIAL, CNPJ, CPF, EMAIL, TELEFONE), so a row's columns and the
    /// serialized XML share the same names.
    /// </summary>
    [XmlType("VENDEDORESCLIENTE")]
    public class VendedoresCliente : OracleSelect
    {

        /// <summary>
        /// Holds the Oracle ROWID of the representative's PCUSUARI row, not of the client pairing,
        /// so every row for the same representative carries the same OID whatever the client.
        /// </summary>
        private string oid;
        [XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 50)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        private string nome;
        [XmlElement(ElementName ="NOME", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        /// <summary>
        /// Declared as decimal to receive an Oracle NUMBER; the DataObjectField length of 6 is
        /// metadata only and the setter does not check it.
        /// </summary>
        private decimal codcliente;
        [XmlElement(ElementName ="CODCLIENTE", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 6)]
        public decimal CodCliente
        {
            get { return codcliente; }
            set { codcliente = value; }
        }

        private decimal codvendedor;
        [XmlElement(ElementName ="CODVENDEDOR", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 6)]
        public decimal CodVendedor
        {
            get { return codvendedor; }
            set { codvendedor = value; }
        }

        /// <summary>
        /// Branch code of the representative, taken in GetSelect from the vendor view and in
        /// GetSelectDistribuicao from PCUSUARI.
        /// </summary>
        private string codfilial;
        [XmlElement(ElementName ="CODFILIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 2)]
        public string Codfilial {
            get { return codfilial; }
            set { codfilial = value; }
        }

        /// <summary>
        /// Holds the client's tax ID, not the representative's, with every non-digit stripped by
        /// the query, so 12.345.678/0001-90 arrives as 12345678000190.
        /// </summary>
        private string cnpj;
        [XmlElement(ElementName = "CNPJ", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CNPJ
        {
            get { return cnpj; }
            set { cnpj = value; }
        }

        /// <summary>
        /// CPF, Email and Telefone come from the representative's PCUSUARI row, and of the two
        /// queries only GetSelect selects them.
        /// </summary>
        private string cpf;
        [XmlElement(ElementName = "CPF", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CPF
        {
            get { return cpf; }
            set { cpf = value; }
        }

        private string email;
        [XmlElement(ElementName = "EMAIL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        private string telefone;
        [XmlElement(ElementName = "TELEFONE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Telefone
        {
            get { return telefone; }
            set { telefone = value; }
        }

        /// <summary>
        /// A public parameterless constructor is required by XmlSerializer to create instances
        /// during deserialization.
        /// </summary>
        public VendedoresCliente()
        {
        }

        public static List<VendedoresCliente> Listar(string where)
        {
            // A fresh Persistencia is created per call, so the class keeps no Persistencia
            // instance between calls.
            Persistencia persistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return persistencia.Listar<VendedoresCliente>(GetSelect(), where);
        }

        public static List<VendedoresCliente> ListarDistribuicao(string where)
        {
            Persistencia persistencia = new Persistencia(OracleObjeto.GetStringConnection());
            // Same flow as Listar, but with the distribution query text; the where text is passed
            // alongside it unchanged.
            return persistencia.Listar<VendedoresCliente>(GetSelectDistribuicao(), where);
        }

        public static List<VendedoresCliente> Listar()
        {
            // Passes the always-true condition 1=1, so the caller adds no filter beyond what the
            // query itself restricts.
            return Listar("1=1");
        }

        public static bool Existe(string where)
        {
            Persistencia persistencia = new Persistencia(OracleObjeto.GetStringConnection());
            // Unlike the two listing methods, no query text is passed here, only the type
            // parameter and the caller's condition.
            return persistencia.Existe<VendedoresCliente>(where);
        }

        public static string GetSelect()
        {
            // The inner query joins the vendor-client view to the vendor view on both system and
            // representative code, then PCCLIENT by client, PCFILIAL by the vendor's branch and
            // PCUSUARI by representative code. DISTINCT drops repeated rows, and TELEFONE1 is
            // renamed TELEFONE to match the property. The outer WHERE 1=1 keeps the statement
            // valid while leaving room for further conditions joined with AND.
            string sql = "SELECT A.*                                                                                     \r\n" +
                         "                                FROM (\r\n" +
                         "                                       SELECT DISTINCT VIEW_OL_VENDEDORCLI.CODCLI CODCLIENTE\r\n" +
                         "                                            , VIEW_OL_VENDEDORCLI.CODUSUR CODVENDEDOR\r\n" +
                         "                                            , VIEW_OL_VENDEDOR.NOME \r\n" +
                         "                                            , VIEW_OL_VENDEDOR.CODFILIAL\r\n" +
                         "                                            , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]','') CNPJ\r\n" +
                         "                                            , PCUSUARI.CPF\r\n" +
                         "                                            , PCUSUARI.EMAIL \r\n" +
                         "                                            , PCUSUARI.TELEFONE1 TELEFONE                        \r\n" +
                         "                                            , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]','') CNPJ_FILIAL  \r\n" +
                         "                                            , PCUSUARI.ROWID OID\r\n" +
                         "                                         FROM VIEW_OL_VENDEDORCLI\r\n" +
                         "                                            , VIEW_OL_VENDEDOR\r\n" +
                         "                                            , PCCLIENT\r\n" +
                         "                                            , PCFILIAL\r\n" +
                         "                                            , PCUSUARI\r\n" +
                         "                                        WHERE (VIEW_OL_VENDEDORCLI.CODSISTEMA = 'QUARETRA')\r\n" +
                         "                                          AND (VIEW_OL_VENDEDOR.CODSISTEMA    = VIEW_OL_VENDEDORCLI.CODSISTEMA)\r\n" +
                         "                                          AND (VIEW_OL_VENDEDOR.CODUSUR       = VIEW_OL_VENDEDORCLI.CODUSUR)\r\n" +
                         "                                          AND (VIEW_OL_VENDEDORCLI.CODCLI     = PCCLIENT.CODCLI)\r\n" +
                         "                                          AND (VIEW_OL_VENDEDOR.CODFILIAL     = PCFILIAL.CODIGO) \r\n" +
                         "                                          AND (VIEW_OL_VENDEDOR.CODUSUR       = PCUSUARI.CODUSUR)\r\n" +
                         "                                     ) A                                                                                      \r\n" +
                         "                              WHERE 1=1 ";
            return sql;
        }


        /// <summary>
        /// Unlike GetSelect, this reads PCUSUARI directly rather than the QUARETRA views, so it is
        /// not limited to that system's representatives. A client matches a representative held in
        /// any of its three CODUSUR slots, giving one row per matching slot. There is no DISTINCT,
        /// so a representative in two slots of the same client yields that pair twice. The tax ID
        /// is aliased CNPJ_CPF rather than CNPJ, and no CPF, EMAIL or TELEFONE columns are
        /// selected.
        /// </summary>
        public static string GetSelectDistribuicao()
        {
            // Here PCFILIAL is joined on the representative's own branch in PCUSUARI, and both tax
            // IDs are reduced to digits with the same REGEXP_REPLACE pattern as GetSelect.
            string sql = "SELECT A.*\r\n" +
                         "                                         FROM (SELECT REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CPF,\r\n" +
                         "                                                      REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL,\r\n" +
                         "                                                      PCCLIENT.CODCLI CODCLIENTE,\r\n" +
                         "                                                      PCUSUARI.CODUSUR CODVENDEDOR,\r\n" +
                         "                                                      PCUSUARI.NOME,\r\n" +
                         "                                                      PCUSUARI.CODFILIAL,\r\n" +
                         "                                                      PCUSUARI.ROWID OID\r\n" +
                         "                                                 FROM PCCLIENT, PCFILIAL, PCUSUARI\r\n" +
                         "                                                WHERE (PCCLIENT.CODUSUR1 = PCUSUARI.CODUSUR\r\n" +
                         "                                                   OR PCCLIENT.CODUSUR2 = PCUSUARI.CODUSUR\r\n" +
                         "                                                   OR PCCLIENT.CODUSUR3 = PCUSUARI.CODUSUR)\r\n" +
                         "                                                   AND PCFILIAL.CODIGO = PCUSUARI.CODFILIAL) A\r\n" +
                         "                                        WHERE 1=1";

            // As with GetSelect, the text ends in WHERE 1=1, so it is a complete statement as
            // returned and still accepts an appended AND condition.
            return sql;
        }
    }
}
