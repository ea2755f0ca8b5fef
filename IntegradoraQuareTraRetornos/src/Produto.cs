/*
 * Lists products from an Oracle database and maps each row onto a Produto object that can also be
 * serialized as XML. Listar sends GetSelect's SQL and a caller-supplied condition to a new
 * Persistencia built from OracleObjeto's connection string. Existe runs a check with the condition
 * alone. The properties are plain field wrappers whose XML element names match the column aliases
 * in GetSelect.
 */
using System;

using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;

using System.Collections.Generic;

using Integradora.BancoDados;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// Row type for GetSelect; every XmlElement name matches a column alias there, and
    /// DataObjectField marks all fields except OID as non-nullable.
    /// </summary>
    [XmlType("PRODUTO")]
    public class Produto : OracleSelect
    {

        /// <summary>
        /// Filled with the ROWID of the PCPRODUT row.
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
        /// Read from PCPRODUT.CODPROD.
        /// </summary>
        private decimal codproduto;
        [XmlElement(ElementName = "CODPRODUTO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Codproduto
        {
            get
            {
                return codproduto;
            }
            set
            {
                codproduto = value;
            }
        }


        /// <summary>
        /// NVL makes a missing PCPRODUT.QTUNIT come back as 1, so this is never null from the
        /// query.
        /// </summary>
        private decimal qtunitcx;
        [XmlElement(ElementName = "QTUNITCX", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal QtUnitCx
        {
            get
            {
                return qtunitcx;
            }
            set
            {
                qtunitcx = value;
            }
        }

        /// <summary>
        /// TO_CHAR turns the numeric CODAUXILIAR into text; products with CODAUXILIAR null never
        /// reach this class because the query excludes them.
        /// </summary>
        private string codbarraean;
        [XmlElement(ElementName = "CODBARRAEAN", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public string Codbarraean
        {
            get
            {
                return codbarraean;
            }
            set
            {
                codbarraean = value;
            }
        }

        private string descricao;
        [XmlElement(ElementName = "DESCRICAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 40)]
        public string Descricao
        {
            get
            {
                return descricao;
            }
            set
            {
                descricao = value;
            }
        }

        /// <summary>
        /// Holds PCFORNEC.FORNECEDOR for the product's CODFORNEC; a product with no matching
        /// PCFORNEC row is dropped by the inner join.
        /// </summary>
        private string nomefabricante;
        [XmlElement(ElementName = "NOMEFABRICANTE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 40)]
        public string NomeFabricante
        {
            get
            {
                return nomefabricante;
            }
            set
            {
                nomefabricante = value;
            }
        }

        private string unidade;
        [XmlElement(ElementName = "UNIDADE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 3)]
        public string Unidade
        {
            get
            {
                return unidade;
            }
            set
            {
                unidade = value;
            }
        }

        private string embalagem;
        [XmlElement(ElementName = "EMBALAGEM", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 12)]
        public string Embalagem
        {
            get
            {
                return embalagem;
            }
            set
            {
                embalagem = value;
            }
        }

        /// <summary>
        /// Read from PCPRODUT.CODFAB.
        /// </summary>
        private string codfabrica;
        [XmlElement(ElementName = "CODFABRICA", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 30)]
        public string CodFabrica
        {
            get
            {
                return codfabrica;
            }
            set
            {
                codfabrica = value;
            }
        }

        /// <summary>
        /// The CASE gives 'S' when DTEXCLUSAO is null and OBS is not 'FL', treating a null OBS as
        /// '-'. The outer filter already keeps only DTEXCLUSAO null, so in practice the value is
        /// 'N' only when OBS is 'FL'.
        /// </summary>
        private string ativo;
        [XmlElement(ElementName = "ATIVO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public string Ativo
        {
            get
            {
                return ativo;
            }
            set
            {
                ativo = value;
            }
        }

        /// <summary>
        /// PCDEPTO.DESCRICAO joined by CODEPTO; products without a matching department are left
        /// out.
        /// </summary>
        private string departamento;
        [XmlElement(ElementName = "DEPARTAMENTO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 100)]
        public string Departamento
        {
            get
            {
                return departamento;
            }
            set
            {
                departamento = value;
            }
        }

        /// <summary>
        /// PCSECAO.DESCRICAO joined by CODSEC; products without a matching section are left out.
        /// </summary>
        private string secao;
        [XmlElement(ElementName = "SECAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 100)]
        public string Secao
        {
            get
            {
                return secao;
            }
            set
            {
                secao = value;
            }
        }

        /// <summary>
        /// Each call creates its own Persistencia from OracleObjeto.GetStringConnection() and
        /// passes GetSelect's SQL together with the where text unchanged.
        /// </summary>
        public static List<Produto> Listar(string where)
        {
            Persistencia objLocalPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return objLocalPersistencia.Listar<Produto>(GetSelect(), where);
        }

        /// <summary>
        /// "1=1" is always true, so every product the query yields is returned.
        /// </summary>
        public static List<Produto> Listar()
        {
            return Listar("1=1");
        }

        /// <summary>
        /// Only the where text reaches Persistencia.Existe; GetSelect's SQL is not passed here.
        /// </summary>
        public static Boolean Existe(string where)
        {
            Persistencia objLocalPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return objLocalPersistencia.Existe<Produto>(where);
        }

        /// <summary>
        /// Keeps products with a barcode, DTEXCLUSAO null and OBS other than 'PV', where NVL treats
        /// a null OBS as 'X' so those rows stay. DTULTIMAMODIFICACAO is selected without a matching
        /// property; GREATEST yields null when either date is null, and TRUNC drops the time of
        /// day.
        /// </summary>
        public static string GetSelect()
        {
            string sql =
                @"SELECT A.*                                                                                   
                                    FROM (SELECT PCPRODUT.ROWID OID
                                               , PCPRODUT.CODPROD CODPRODUTO                                                   
                                               , PCPRODUT.DESCRICAO                                                            
                                               , PCPRODUT.UNIDADE                                                              
                                               , PCPRODUT.EMBALAGEM                                                            
                                               , PCPRODUT.CODFAB CODFABRICA                                                    
                                               , PCFORNEC.FORNECEDOR NOMEFABRICANTE                                            
                                               , TO_CHAR(PCPRODUT.CODAUXILIAR) CODBARRAEAN                                              
                                               , PCDEPTO.DESCRICAO DEPARTAMENTO
                                               , PCSECAO.DESCRICAO SECAO 
                                               , CASE WHEN (PCPRODUT.DTEXCLUSAO IS NULL)                                       
                                                       AND NVL(PCPRODUT.OBS, '-') <> 'FL'                                 
                                                      THEN 'S'                                                               
                                                      ELSE 'N'                                                               
                                                 END ATIVO                                                                     
                                               , NVL(PCPRODUT.QTUNIT,1) QTUNITCX                                                 
                                               , TRUNC(GREATEST(PCPRODUT.DTCADASTRO, PCPRODUT.DTULTALTER)) DTULTIMAMODIFICACAO 
                                            FROM PCPRODUT                                                                      
                                               , PCDEPTO                                                                       
                                               , PCSECAO                                                                       
                                               , PCFORNEC                                                                      
                                           WHERE PCPRODUT.CODEPTO = PCDEPTO.CODEPTO                                            
                                             AND PCPRODUT.CODSEC  = PCSECAO.CODSEC                                             
                                             AND PCPRODUT.CODFORNEC = PCFORNEC.CODFORNEC                                       
                                             AND PCPRODUT.CODAUXILIAR IS NOT NULL                                              
                                             AND PCPRODUT.DTEXCLUSAO IS NULL 
                                             AND NVL(PCPRODUT.OBS,'X') <> 'PV' 
                                         ) A
             WHERE 1=1 ";

            // The returned text ends in WHERE 1=1 on the outer alias A, so further AND conditions
            // can follow it.
            return sql;
        }

    }

}
