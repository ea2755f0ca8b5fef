/*
 * Maps each row of a stock-and-price query onto a SelectEstoque, with XML element names and column
 * metadata on every property. The query text comes from SQLScripts.ListaEstoquePreco, and
 * Config.VendasPorEmbalagem picks which text is used. Listar hands that text and a caller's where
 * filter to a Persistencia opened on OracleObjeto.GetStringConnection. Existe runs a where filter
 * through the same kind of Persistencia.
 */
using System.ComponentModel;
using Integradora.BancoDados;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Integradora.Galvovio.Selects
{
    /// <summary>
    /// Serialized XML uses SELECTPRODUTO as the type name, so renaming the class does not change
    /// the XML.
    /// </summary>
    [XmlType("SELECTPRODUTO")]
    public class SelectEstoque : OracleSelect
    {
        private string codauxiliar;
        private string codfilial;
        private string usaecommercefenrevan;
        private string usaecommercefenrevanEmb;
        private decimal codprod;
        private string oid;
        private string produto;
        private decimal pvendavista;
        private decimal pvenda07dias;
        private decimal pvenda14dias;
        private decimal pvenda21dias;
        private decimal pvenda28dias;
        private decimal pvendacartao;
        private decimal qtdisponivel;

        /// <summary>
        /// The DataObjectField arguments are primary key, identity, nullable and length; every
        /// property in this class is marked neither key nor identity, and here the column allows
        /// null with a length of 20.
        /// </summary>
        [XmlElement(ElementName = "CODAUXILIAR", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string Codauxiliar
        {
            get { return codauxiliar; }
            set { codauxiliar = value; }
        }

        /// <summary>
        /// The branch code is declared non-null with a length of 2, unlike Codauxiliar, which
        /// allows null.
        /// </summary>
        [XmlElement(ElementName = "CODFILIAL", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 2)]
        public string Codfilial
        {
            get { return codfilial; }
            set { codfilial = value; }
        }

        /// <summary>
        /// This flag and UsaecommercefenrevanEmb are both declared as one-character, non-null text
        /// columns.
        /// </summary>
        [XmlElement(ElementName = "USAECOMMERCEFENREVAN", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public string Usaecommercefenrevan
        {
            get { return usaecommercefenrevan; }
            set { usaecommercefenrevan = value; }
        }

        [XmlElement(ElementName = "USAECOMMERCEFENREVANEMB", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public string UsaecommercefenrevanEmb
        {
            get { return usaecommercefenrevanEmb; }
            set { usaecommercefenrevanEmb = value; }
        }

        /// <summary>
        /// Declared as a NUMBER column of length 6 but held in a decimal, so the metadata and not
        /// the C# type carries the width.
        /// </summary>
        [XmlElement(ElementName = "CODPROD", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codprod
        {
            get { return codprod; }
            set { codprod = value; }
        }

        [XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        [XmlElement(ElementName = "PRODUTO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 40)]
        public string Produto
        {
            get { return produto; }
            set { produto = value; }
        }

        /// <summary>
        /// The six PVENDA properties share the same metadata, a nullable NUMBER of length 18, and
        /// differ only in column name.
        /// </summary>
        [XmlElement(ElementName = "PVENDAVISTA", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvendavista
        {
            get { return pvendavista; }
            set { pvendavista = value; }
        }

        [XmlElement(ElementName = "PVENDA07DIAS", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvenda07dias
        {
            get { return pvenda07dias; }
            set { pvenda07dias = value; }
        }

        [XmlElement(ElementName = "PVENDA14DIAS", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvenda14dias
        {
            get { return pvenda14dias; }
            set { pvenda14dias = value; }
        }

        [XmlElement(ElementName = "PVENDA21DIAS", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvenda21dias
        {
            get { return pvenda21dias; }
            set { pvenda21dias = value; }
        }

        [XmlElement(ElementName = "PVENDA28DIAS", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvenda28dias
        {
            get { return pvenda28dias; }
            set { pvenda28dias = value; }
        }

        [XmlElement(ElementName = "PVENDACARTAO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 18)]
        public decimal Pvendacartao
        {
            get { return pvendacartao; }
            set { pvendacartao = value; }
        }

        /// <summary>
        /// Available quantity is the only numeric column here declared with length 22.
        /// </summary>
        [XmlElement(ElementName = "QTDISPONIVEL", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 22)]
        public decimal Qtdisponivel
        {
            get { return qtdisponivel; }
            set { qtdisponivel = value; }
        }

        /// <summary>
        /// A null Config makes the flag false, so the script variant for false is used; the where
        /// string is handed to Persistencia.Listar as given, next to the select text.
        /// </summary>
        public static List<SelectEstoque> Listar(string where, Biblioteca.Dictionaries.Configurador Config)
        {
            Persistencia persis = new Persistencia(OracleObjeto.GetStringConnection());
            return persis.Listar<SelectEstoque>(GetSelect(Config != null && Config.VendasPorEmbalagem), where);
        }

        /// <summary>
        /// '1=1' is a filter that matches every row, and the null Config selects the false variant
        /// of the script.
        /// </summary>
        public static List<SelectEstoque> Listar()
        {
            return Listar("1=1", null);
        }

        /// <summary>
        /// Only the where filter and the type argument are passed; GetSelect is not called here, so
        /// Config plays no part in this check.
        /// </summary>
        public static bool Existe(string where)
        {
            Persistencia persis = new Persistencia(OracleObjeto.GetStringConnection());
            return persis.Existe<SelectEstoque>(where);
        }

        /// <summary>
        /// Passes the flag straight to SQLScripts.ListaEstoquePreco and returns whatever text it
        /// builds.
        /// </summary>
        public static string GetSelect(bool VendaPorEmbalagem)
        {
            return SQLScripts.ListaEstoquePreco(VendaPorEmbalagem);
        }
    }
}
