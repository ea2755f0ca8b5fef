/*
 * Fetches the stored NF-e XML of outgoing invoices, PCDOCELETRONICO.XMLNFE, as DOCUMENTOXML
 * objects. On every call, Listar reads the first SelectParametro row and picks one of two queries.
 * The two differ only in the table joined on NUMPEDCLI: PCPEDCOPERLOG when
 * Utilizacontrolemedicamentos is "S", and PCPEDCTEMP otherwise.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Integradora.BancoDados;
using Integradora.Galvovio.Selects;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// Classe que representa o XML de uma NF-e
    /// </summary>
    [System.Xml.Serialization.XmlType("DOCUMENTOXML")]
    public class DocumentoXML : OracleSelect
    {
        /// <summary>
        /// OID holds PCDOCELETRONICO.ROWID, and xmlnfe holds the XML text as stored in XMLNFE.
        /// </summary>
        private string oid;
        private string xmlnfe;

        [System.Xml.Serialization.XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "XMLNFE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string XMLNfe
        {
            get { return xmlnfe; }
            set { xmlnfe = value; }
        }

        public DocumentoXML()
        {

        }

        /// <summary>
        /// Consulta XMLs de NF-e passando a Clausula Where
        /// </summary>
        /// <param name="where">Clausula Where</param>
        /// <returns>DocumentoXML</returns>
        public static List<DocumentoXML> Listar(string where)
        {
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            // Only the exact value "S" selects GetSelectMedicamentos. Any other value, including
            // "s" or null, falls through to GetSelectDistribuicao. The parameter is read again on
            // each call, so a change takes effect on the next Listar.
            if (SelectParametro.Listar().FirstOrDefault().Utilizacontrolemedicamentos == "S")
            {
                return db.Listar<DocumentoXML>(GetSelectMedicamentos(), where);
            }
            else
            {
                return db.Listar<DocumentoXML>(GetSelectDistribuicao(), where);
            }
        }

        /// <summary>
        /// Listar os XMLs de NF-e.
        /// </summary>
        /// <returns>Lista de XMLs de NF-e</returns>
        public static List<DocumentoXML> Listar()
        {
            return Listar("1=1");
        }

        /// <summary>
        /// Verifica se existe DocumentoXML
        /// </summary>
        /// <returns>Se existir, TRUE, se não, FALSE</returns>
        public static bool Existe(string where)
        {
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            return db.Existe<DocumentoXML>(where);
        }

        /// <summary>
        /// Both queries keep only documents with MOVIMENTO 'S' and a non-null XMLNFE. They reach
        /// PCNFSAID through NUMTRANSACAO = NUMTRANSVENDA and then PCPEDC by NUMPED. Here the order
        /// must also have a PCPEDCTEMP row with the same NUMPEDCLI. NUMPED and DTSAIDA are selected
        /// alongside OID and XMLNFE.
        /// </summary>
        public static string GetSelectDistribuicao()
        {
            string select = @"SELECT PCNFSAID.NUMPED                                       
                                   , PCNFSAID.DTSAIDA
                                   , PCDOCELETRONICO.ROWID OID                              
                                   , PCDOCELETRONICO.XMLNFE                              
                                FROM PCDOCELETRONICO                                     
                                   , PCNFSAID 
                                   , PCPEDCTEMP  
                                   , PCPEDC                                           
                               WHERE PCDOCELETRONICO.NUMTRANSACAO = PCNFSAID.NUMTRANSVENDA 
                                 AND PCDOCELETRONICO.MOVIMENTO = 'S'                   
                                 AND PCDOCELETRONICO.XMLNFE IS NOT NULL                  
                                 AND PCNFSAID.NUMPED = PCPEDC.NUMPED
                                 AND PCPEDC.NUMPEDCLI = PCPEDCTEMP.NUMPEDCLI ";

            return select;
        }

        /// <summary>
        /// Same text as GetSelectDistribuicao, except that the order must have a matching row in
        /// PCPEDCOPERLOG instead of PCPEDCTEMP.
        /// </summary>
        public static string GetSelectMedicamentos()
        {
            string select = @"SELECT PCNFSAID.NUMPED                                       
                                   , PCNFSAID.DTSAIDA
                                   , PCDOCELETRONICO.ROWID OID                              
                                   , PCDOCELETRONICO.XMLNFE                              
                                FROM PCDOCELETRONICO                                     
                                   , PCNFSAID 
                                   , PCPEDCOPERLOG  
                                   , PCPEDC                                           
                               WHERE PCDOCELETRONICO.NUMTRANSACAO = PCNFSAID.NUMTRANSVENDA 
                                 AND PCDOCELETRONICO.MOVIMENTO = 'S'                   
                                 AND PCDOCELETRONICO.XMLNFE IS NOT NULL                  
                                 AND PCNFSAID.NUMPED = PCPEDC.NUMPED
                                 AND PCPEDC.NUMPEDCLI = PCPEDCOPERLOG.NUMPEDCLI ";

            return select;
        }
    }
}
