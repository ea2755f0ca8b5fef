/*
 * Maps rows of a product tax query to Tributacao objects for XML output, pairing each property
 * with an element name and a column alias of GetSelect. Listar passes that SELECT and the caller's
 * where text to a new Persistencia built on OracleObjeto's connection string, while Existe gives
 * Persistencia the where text alone. The query links each PCTABPR price row to its region, product
 * and supplier. It strips punctuation from supplier and branch CNPJs and reports PVENDA1 as the
 * price, with a fixed 0 discount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

using Integradora.BancoDados;
using Integradora.Galvovio;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// XmlSerializer writes instances under the type name TRIBUTACAO; properties only store what
    /// Persistencia or a caller assigns.
    /// </summary>
    [XmlType("TRIBUTACAO")]
    public class Tributacao : OracleSelect
    {
        private string oid;
        private string cnpj_filial;
        private string cnpj_fornecedor;
        private string uf_fornecedor;
        private string uf_filial;
        private string codbarraean;
        private decimal precofinal;
        private decimal vlst;
        private decimal desconto;

        /// <summary>
        /// Filled from PCTABPR.ROWID by the query; declared non-key, nullable, length 10.
        /// </summary>
        [XmlElement(ElementName="OID", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        [XmlElement(ElementName="CNPJ_FILIAL", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJ_Filial
        {
            get { return cnpj_filial; }
            set { cnpj_filial = value; }
        }

        /// <summary>
        /// PCFORNEC.CGC with every non-digit removed, like CNPJ_FILIAL.
        /// </summary>
        [XmlElement(ElementName="CNPJ_FORNECEDOR", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJ_Fornecedor
        {
            get { return cnpj_fornecedor; }
            set { cnpj_fornecedor = value; }
        }

        [XmlElement(ElementName="UF_FORNECEDOR", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 20)]
        public string UF_fornecedor
        {
            get { return uf_fornecedor; }
            set { uf_fornecedor = value; }
        }

        /// <summary>
        /// From PCFILIAL.UF, declared with length 2, while the supplier state from PCFORNEC.ESTADO
        /// is declared with length 20.
        /// </summary>
        [XmlElement(ElementName="UF_FILIAL", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 2)]
        public string UF_filial
        {
            get { return uf_filial; }
            set { uf_filial = value; }
        }

        [XmlElement(ElementName="CODBARRAEAN", DataType="VARCHAR2", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public string Codbarraean
        {
            get { return codbarraean; }
            set { codbarraean = value; }
        }

        /// <summary>
        /// Always PCTABPR.PVENDA1 in this query, whatever the payment plan, unlike the NUMPR choice
        /// in the TabelaPreco padrão query.
        /// </summary>
        [XmlElement(ElementName="PRECOFINAL", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal PrecoFinal
        {
            get { return precofinal; }
            set { precofinal = value; }
        }

        [XmlElement(ElementName="VLST", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal VlST
        {
            get { return vlst; }
            set { vlst = value; }
        }

        /// <summary>
        /// The query selects the literal 0.
        /// </summary>
        [XmlElement(ElementName="DESCONTO", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal Desconto
        {
            get { return desconto; }
            set { desconto = value; }
        }



        #region OracleSelect Implementation

        public Tributacao ()
        {
        }


        /// <summary>
        /// Hands GetSelect and the where text to Persistencia.Listar; the where text is SQL, so it
        /// must use column names the query exposes.
        /// </summary>
        public static List<Tributacao> Listar (string where)
        {
            Persistencia db = new Persistencia (OracleObjeto.GetStringConnection ());
            return db.Listar <Tributacao> (GetSelect (), where);
        }



        /// <summary>
        /// "1=1" is true for every row, so no caller condition is added.
        /// </summary>
        public static List<Tributacao> Listar()
        {
            return Listar ("1=1");
        }



        /// <summary>
        /// Asks Persistencia whether any Tributacao row satisfies where, without passing GetSelect.
        /// </summary>
        public static bool Existe (string where)
        {
            Persistencia db = new Persistencia (OracleObjeto.GetStringConnection ());
            return db.Existe <Tributacao> (where);
        }


//COMANDOS OPERACIONAIS PARA QUARETRA
public static String GetSelect()
{
  // Regions with STATUS 'I' are skipped, and a NULL STATUS passes because NVL turns it into 'X'.
  // Products need a CODAUXILIAR, no DTEXCLUSAO and an OBS other than 'PV'. Unlike TabelaPreco,
  // there is no positive-price test, and the outer WHERE 1=1 removes no rows.
  String sql =
                                @"SELECT A.*                                                                                            
                                FROM (SELECT REGEXP_REPLACE(PCFORNEC.CGC, '[^0-9]', '') CNPJ_FORNECEDOR
                                           , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL    
                                           , PCFORNEC.ESTADO UF_FORNECEDOR
                                           , PCFILIAL.UF UF_FILIAL    
                                           , PCREGIAO.UF UF_REGIAO                      
                                           , TO_CHAR(PCPRODUT.CODAUXILIAR) CODBARRAEAN                                                      
                                           , PCTABPR.VLST  
                                           , PCTABPR.ROWID OID                                                                        
                                           , PCTABPR.PVENDA1 PRECOFINAL                                                                        
                                           , 0 DESCONTO                                                                  
                                        FROM PCFORNEC                                                                                 
                                           , PCTABPR                                                                                 
                                           , PCREGIAO                                                                                 
                                           , PCPRODUT                                                                                
                                           , PCFILIAL                                                                                
                                       WHERE PCTABPR.NUMREGIAO = PCREGIAO.NUMREGIAO                                                   
                                         AND PCTABPR.CODPROD = PCPRODUT.CODPROD                                                      
                                         AND PCPRODUT.CODFORNEC = PCFORNEC.CODFORNEC                                                         
                                         AND NVL(PCREGIAO.STATUS,'X') <> 'I'
                                         AND PCPRODUT.CODAUXILIAR IS NOT NULL                                              
                                         AND PCPRODUT.DTEXCLUSAO IS NULL 
                                         AND NVL(PCPRODUT.OBS,'X') <> 'PV'                                                    
                                         AND PCFILIAL.CODIGO NOT IN ('99')
                                    ) A                                                                                            
                             WHERE 1=1 ";
  
  
  // Returns the same constant text on every call.
  return sql; 
}

        #endregion OracleSelect Implementation
    }
}
