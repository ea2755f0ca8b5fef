/*
 * Returns the available stock of each product in each branch as ESTOQUE objects. Each object is
 * keyed by the product's CODAUXILIAR value, exposed as CODBARRAEAN. Listar and Existe open a
 * Persistencia on OracleObjeto's connection string, and Listar passes GetSelect's text along with
 * the caller's where clause. Each row comes from one PCEST row joined to its PCPRODUT product and
 * PCFILIAL branch.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Integradora.BancoDados;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// Classe que representa o estoque de um produto por filial
    /// </summary>
    [System.Xml.Serialization.XmlType("ESTOQUE")]
    public class Estoque : OracleSelect
    {
        /// <summary>
        /// Backing fields. OID holds PCEST.ROWID, which identifies the stock row behind one product
        /// and branch pair.
        /// </summary>
        private string oid;
        private string codigoFilial;
        private string cnpj_filial;
        private string razaoSocial;
        private string codbarraean;
        private decimal estoqueatual;

        [System.Xml.Serialization.XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "CODIGOFILIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string CodigoFilial
        {
            get { return codigoFilial; }
            set { codigoFilial = value; }
        }

        /// <summary>
        /// Holds only the digits of PCFILIAL.CGC, so "12.345.678/0001-90" becomes "12345678000190".
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "CNPJ_FILIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string CNPJ_Filial
        {
            get { return cnpj_filial; }
            set { cnpj_filial = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "RAZAOSOCIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 150)]
        public string RazaoSocial
        {
            get { return razaoSocial; }
            set { razaoSocial = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "CODBARRAEAN", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public string Codbarraean
        {
            get
            {
                return this.codbarraean;
            }
            set
            {
                this.codbarraean = value;
            }
        }

        /// <summary>
        /// Not negative when read through GetSelect, because the query clamps the value with
        /// GREATEST(..., 0) and rounds it to a whole number.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "ESTOQUEATUAL", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal EstoqueAtual
        {
            get
            {
                return this.estoqueatual;
            }
            set
            {
                this.estoqueatual = value;
            }
        }

        public Estoque()
        {

        }

        /// <summary>
        /// Consulta Estoques passando a Clausula Where
        /// </summary>
        /// <param name="where">Clausula Where</param>
        /// <returns>Estoque</returns>
        public static List<Estoque> Listar(string where)
        {
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            // No flag is passed here, so the query text is the same for every where clause.
            return db.Listar<Estoque>(GetSelect(), where);
        }

        /// <summary>
        /// Listar os Estoques.
        /// </summary>
        /// <returns>Lista de Estoques</returns>
        public static List<Estoque> Listar()
        {
            return Listar("1=1");
        }

        /// <summary>
        /// Verifica se existe Estoque
        /// </summary>
        /// <returns>Se existir, TRUE, se não, FALSE</returns>
        public static bool Existe(string where)
        {
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            return db.Existe<Estoque>(where);
        }

        public static string GetSelect()
        {
            // ESTOQUE_DISPONIVEL is evaluated per row for today's date. GREATEST turns a negative
            // result into 0 and ROUND then gives a whole number, so -3.2 becomes 0 and 7.5 becomes
            // 8, while a NULL result stays NULL. NVL(OBS,'X') keeps products that have no OBS,
            // which a plain OBS <> 'PV' would drop because a comparison with NULL is not true. The
            // select is wrapped as A so that filters after WHERE 1=1 can use aliases such as
            // CODBARRAEAN and CNPJ_FILIAL.
            string select = @"SELECT A.*                                                                                            
                                FROM (SELECT TO_CHAR(PCPRODUT.CODAUXILIAR) CODBARRAEAN                                                      
                                           , ROUND(GREATEST((PKG_ESTOQUE.ESTOQUE_DISPONIVEL(PCEST.CODPROD, PCEST.CODFILIAL,NULL, TRUNC(SYSDATE))), 0)) ESTOQUEATUAL
                                           , PCFILIAL.CODIGO CODIGOFILIAL
                                           , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL
                                           , PCFILIAL.RAZAOSOCIAL
                                           , PCEST.ROWID OID                         
                                        FROM PCEST                                                                                   
                                           , PCPRODUT                                                                                
                                           , PCFILIAL                                                                                
                                       WHERE PCPRODUT.CODPROD = PCEST.CODPROD                                                        
                                         AND PCEST.CODFILIAL = PCFILIAL.CODIGO                                                       
                                         AND PCPRODUT.DTEXCLUSAO IS NULL    
                                         AND PCPRODUT.CODAUXILIAR IS NOT NULL                                              
                                         AND PCPRODUT.DTEXCLUSAO IS NULL 
                                         AND NVL(PCPRODUT.OBS,'X') <> 'PV'                                                          
                                    ) A                                                                                            
                               WHERE 1=1 ";

            return select;
        }
    }
}
