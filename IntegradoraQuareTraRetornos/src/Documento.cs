/*
 * Holds one document of a client as the DOCUMENTO XML element: a type, an identifier and two
 * optional dates, DataExpedicao and DataValidade. Cliente.Documentos creates these in memory. It
 * sets OID to the client's PCCLIENT ROWID, takes TipoDocumento and Identificador from its RG,
 * ANVISA, IEST or SUFRAMA fields, and leaves both dates null. Listar and Existe go through
 * Persistencia like the other classes, using the fixed text from GetSelect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Integradora.BancoDados;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// Classe que representa um documento do cliente
    /// </summary>
    [System.Xml.Serialization.XmlType("DOCUMENTO")]
    public class Documento : OracleSelect
    {
        /// <summary>
        /// When built by Cliente.Documentos, OID is the client's PCCLIENT ROWID, so all documents
        /// of one client share the same value.
        /// </summary>
        private string oid;
        private string tipodocumento;
        private string identificador;
        private DateTime? dataexpedicao;
        private DateTime? datavalidade;

        [System.Xml.Serialization.XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        /// <summary>
        /// When built by Cliente.Documentos, the value is RG, ANVISA, Inscrição estadual or
        /// SUFRAMA. Cliente drops any document whose value here is null or empty.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "TIPODOCUMENTO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string TipoDocumento
        {
            get
            {
                return this.tipodocumento;
            }
            set
            {
                this.tipodocumento = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "IDENTIFICADOR", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Identificador
        {
            get
            {
                return this.identificador;
            }
            set
            {
                this.identificador = value;
            }
        }

        /// <summary>
        /// Nullable, so an unset date stays null instead of DateTime.MinValue. DataValidade below
        /// works the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "DATAEXPEDICAO", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public DateTime? DataExpedicao
        {
            get
            {
                return this.dataexpedicao;
            }
            set
            {
                this.dataexpedicao = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "DATAVALIDADE", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public DateTime? DataValidade
        {
            get
            {
                return this.datavalidade;
            }
            set
            {
                this.datavalidade = value;
            }
        }

        public Documento()
        {

        }

        /// <summary>
        /// Consulta Documentos passando a Clausula Where
        /// </summary>
        /// <param name="where">Clausula Where</param>
        /// <returns>Documento</returns>
        public static List<Documento> Listar(string where)
        {
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            // The same GetSelect text is used whatever the where clause, unlike the flag-driven
            // selects in Cliente and CondicaoVenda.
            return db.Listar<Documento>(GetSelect(), where);
        }

        /// <summary>
        /// Listar os Documentos.
        /// </summary>
        /// <returns>Lista de Documentos</returns>
        public static List<Documento> Listar()
        {
            return Listar("1=1");
        }

        /// <summary>
        /// Verifica se existe Documento
        /// </summary>
        /// <returns>Se existir, TRUE, se não, FALSE</returns>
        public static bool Existe(string where)
        {
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            return db.Existe<Documento>(where);
        }

        public static string GetSelect()
        {
            string select = @"select 'x' from dual ";

            return select;
        }
    }
}
