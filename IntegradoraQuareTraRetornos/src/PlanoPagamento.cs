/*
 * Lists payment plans per client from an Oracle database and maps each result row onto a
 * PlanoPagamento object that can also be serialized as XML. Listar chooses between two SQL
 * statements, GetSelectMedicamento or GetSelectPadrao, and passes the chosen text and a
 * caller-supplied condition to a new Persistencia built from OracleObjeto's connection string.
 * Existe is the companion check and receives only the condition. The properties are plain field
 * wrappers, and their XML element names match the column aliases the two queries produce. The two
 * queries do not fill the same set of columns.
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
    /// Row type for both plan queries; each property's XmlElement name equals a column alias in the
    /// SQL below, and DataObjectField gives primary key, identity, nullability and length in that
    /// order.
    /// </summary>
    [XmlType("PLANOPAGAMENTO")]
    public class PlanoPagamento : OracleSelect
    {

        /// <summary>
        /// Both queries fill this with the ROWID of the PCPLPAG row, so it points at the plan
        /// record, not at the client/plan pair.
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
        /// In the padrão query DECODE maps TIPOPRAZO 'N' to 'N' and every other value, null
        /// included, to 'S'; the medicamento query copies TIPOPRAZO unchanged.
        /// </summary>
        private string parcelafixa;
        [XmlElement(ElementName = "PARCELAFIXA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string ParcelaFixa
        {
            get
            {
                return parcelafixa;
            }
            set
            {
                parcelafixa = value;
            }
        }

        /// <summary>
        /// Only the padrão query selects CODCOBRANCA: branch one takes it from PCCOBPLPAG, branch
        /// two from the client, branch three from each PCCOB code that qualifies.
        /// </summary>
        private string codcobranca;
        [XmlElement(ElementName = "CODCOBRANCA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string Codcobranca
        {
            get
            {
                return codcobranca;
            }
            set
            {
                codcobranca = value;
            }
        }


        /// <summary>
        /// REGEXP_REPLACE with '[^0-9]' keeps only digits, so a stored value like '12.345/6-7'
        /// arrives here as '1234567'.
        /// </summary>
        private string cnpj_cpf;
        [XmlElement(ElementName = "CNPJ_CPF", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJ_CPF
        {
            get
            {
                return cnpj_cpf;
            }
            set
            {
                cnpj_cpf = value;
            }
        }

        /// <summary>
        /// Only the medicamento query selects this, digits only, from PCFILIAL.CGC; a row whose
        /// CODFILIAL is '99' matches every PCFILIAL row and so repeats once per branch with that
        /// branch's number.
        /// </summary>
        private string cnpj_filial;
        [XmlElement(ElementName = "CNPJ_FILIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJ_Filial
        {
            get
            {
                return cnpj_filial;
            }
            set
            {
                cnpj_filial = value;
            }
        }
        
        private string descricao;
        [XmlElement(ElementName = "DESCRICAO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 30)]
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
        /// Padrão query: when NUMPARCELAS is above zero it is used; otherwise each of PRAZO1 to
        /// PRAZO12 above zero adds one, so NUMPARCELAS null with PRAZO1 = 30, PRAZO2 = 60 and the
        /// rest zero or null gives 2.
        /// </summary>
        private decimal qtdeparcelas;
        [XmlElement(ElementName = "QTDEPARCELAS", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal Qtdeparcelas
        {
            get
            {
                return qtdeparcelas;
            }
            set
            {
                qtdeparcelas = value;
            }
        }

        /// <summary>
        /// Filled from CODPLPAG, read from PCPLPAG in padrão branches one and three, from
        /// PCPLPAGCLI in branch two, and from the view in the medicamento query.
        /// </summary>
        private decimal codigopagamento;
        [XmlElement(ElementName = "CODIGOPAGAMENTO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 6)]
        public decimal CodigoPagamento
        {
            get
            {
                return codigopagamento;
            }
            set
            {
                codigopagamento = value;
            }
        }

        /// <summary>
        /// Only the medicamento query selects CODCONDICAOVENDA, read from
        /// VIEW_OL_PLANO_PAGTO_CLIENTE.
        /// </summary>
        private decimal codcondicaovenda;
        [XmlElement(ElementName = "CODCONDICAOVENDA", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public decimal CodCondicaoVenda
        {
            get
            {
                return codcondicaovenda;
            }
            set
            {
                codcondicaovenda = value;
            }
        }

        /// <summary>
        /// Only the medicamento query selects it; NVL turns a missing PCPLPAG.VLMINPEDIDO into 0,
        /// so a plan with no minimum shows 0 here.
        /// </summary>
        private decimal vlminpedido;
        [XmlElement(ElementName = "VLMINPEDIDO", DataType = "NUMBER", IsNullable = false)]
        [DataObjectField(false, false, false, 10)]
        public decimal VlMinPedido
        {
            get
            {
                return vlminpedido;
            }
            set
            {
                vlminpedido = value;
            }
        }




        /// <summary>
        /// UsaMedicamento true picks GetSelectMedicamento, false picks GetSelectPadrao; each call
        /// builds its own Persistencia from OracleObjeto.GetStringConnection() and hands it the
        /// chosen SQL together with the where text unchanged.
        /// </summary>
        public static List<PlanoPagamento> Listar(string where, Boolean UsaMedicamento)
        {
            Persistencia objLocalPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            if (UsaMedicamento)
            {
                return objLocalPersistencia.Listar<PlanoPagamento>(GetSelectMedicamento(), where);
            }
            else
            {
                return objLocalPersistencia.Listar<PlanoPagamento>(GetSelectPadrao(), where);
            }
        }

        /// <summary>
        /// Reads plans from VIEW_OL_PLANO_PAGTO_CLIENTE for CODSISTEMA 'QUARETRA' only, joined to
        /// PCCLIENT by client and to PCPLPAG by plan code; unlike the padrão query it does not
        /// filter on plan status or on excluded clients.
        /// </summary>
        static string GetSelectMedicamento()
        {
            string sql = @"SELECT A.*
                               FROM (SELECT VIEW_OL_PLANO_PAGTO_CLIENTE.CODCONDICAOVENDA 
                                          , VIEW_OL_PLANO_PAGTO_CLIENTE.CODCLI
                                          , PCCLIENT.CLIENTE                                           
                                          , REGEXP_REPLACE(VIEW_OL_PLANO_PAGTO_CLIENTE.CGCENT, '[^0-9]', '') CNPJ_CPF 
                                          , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL
                                          , VIEW_OL_PLANO_PAGTO_CLIENTE.CODFILIAL
                                          , VIEW_OL_PLANO_PAGTO_CLIENTE.CODPLPAG CODIGOPAGAMENTO
                                          , VIEW_OL_PLANO_PAGTO_CLIENTE.DESCRICAO
                                          , VIEW_OL_PLANO_PAGTO_CLIENTE.QTDEPARCELAS
                                          , VIEW_OL_PLANO_PAGTO_CLIENTE.TIPOPRAZO PARCELAFIXA
                                          , VIEW_OL_PLANO_PAGTO_CLIENTE.PRAZOMEDIO
                                          , NVL(PCPLPAG.VLMINPEDIDO,0) AS VLMINPEDIDO
                                          , PCPLPAG.ROWID OID
                                       FROM VIEW_OL_PLANO_PAGTO_CLIENTE 
                                          , PCCLIENT 
                                          , PCFILIAL
                                          , PCPLPAG
                                      WHERE VIEW_OL_PLANO_PAGTO_CLIENTE.CODSISTEMA = 'QUARETRA'
                                        AND VIEW_OL_PLANO_PAGTO_CLIENTE.CODCLI = PCCLIENT.CODCLI
                                        AND VIEW_OL_PLANO_PAGTO_CLIENTE.CODPLPAG = PCPLPAG.CODPLPAG
                                        AND ((VIEW_OL_PLANO_PAGTO_CLIENTE.CODFILIAL = PCFILIAL.CODIGO) OR (VIEW_OL_PLANO_PAGTO_CLIENTE.CODFILIAL = '99'))
                                   ) A
                            WHERE 1=1 ";

            // The wrapped query ends in WHERE 1=1, an always-true condition that further AND
            // clauses can follow on the outer alias A.
            return sql;
        }



        /// <summary>
        /// "1 =1" is always true, so this returns every row the chosen query yields.
        /// </summary>
        public static List<PlanoPagamento> Listar(Boolean UsaMedicamento)
        {
            return Listar("1 =1", UsaMedicamento);
        }

        /// <summary>
        /// Only the where text reaches Persistencia.Existe here; neither of this class's SQL
        /// statements is passed, unlike in Listar.
        /// </summary>
        public static Boolean Existe(string where)
        {
            Persistencia objLocalPersistencia = new Persistencia(OracleObjeto.GetStringConnection());
            return objLocalPersistencia.Existe<PlanoPagamento>(where);
        }

        /// <summary>
        /// All three branches keep only clients with DTEXCLUSAO null and CGCENT filled, and only
        /// plans whose STATUS is 'A' or null. Branches one and three never share a client, because
        /// branch three needs the client's CODCOB to have no PCCOBPLPAG row at all, while branch
        /// one needs one. Branch three picks plans whose NUMDIAS fits a PCCOB code's
        /// PRAZOMAXIMOVENDA, for every code whose NIVELVENDA is at least the client's, so a plan
        /// can appear once per qualifying code.
        /// </summary>
        public static string GetSelectPadrao()
        {
            // Three UNION ALL branches build client and plan pairs. Plans linked to the client's
            // billing code come from PCCOBPLPAG. Plans assigned to the client directly come from
            // PCPLPAGCLI. The third branch covers clients whose billing code has no PCCOBPLPAG
            // link at all. The second branch leaves out the plans that the first already lists.
            string sql =
                @"SELECT A.*                                                               
                                FROM (SELECT PCCLIENT.CODCLI                                            
                                           , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CPF 
                                           , PCCLIENT.CLIENTE                                           
                                           , PCPLPAG.CODPLPAG CODIGOPAGAMENTO                                          
                                           , PCPLPAG.DESCRICAO                                          
                                           , CASE WHEN NVL(NUMPARCELAS,0) > 0 
                                                  THEN NUMPARCELAS
                                                  ELSE CASE WHEN NVL(PRAZO1,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO2,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO3,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO4,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO5,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO6,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO7,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO8,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO9,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO10,0) > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO11,0) > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO12,0) > 0 THEN 1 ELSE 0 END 
                                              END QTDEPARCELAS                                           
                                           , PCPLPAG.ROWID OID                                          
                                           , DECODE(PCPLPAG.TIPOPRAZO, 'N', 'N', 'S') PARCELAFIXA 
                                           , PCCOBPLPAG.CODCOB CODCOBRANCA
                                        FROM PCCLIENT                                                   
                                           , PCPLPAG    
                                           , PCCOBPLPAG                                                
                                       WHERE PCCLIENT.CODCOB = PCCOBPLPAG.CODCOB
                                         AND NVL(PCPLPAG.STATUS,'A') = 'A'
                                         AND PCCLIENT.DTEXCLUSAO IS NULL                                
                                         AND PCCLIENT.CGCENT IS NOT NULL                                
                                         AND PCCOBPLPAG.CODPLPAG = PCPLPAG.CODPLPAG
                                      UNION ALL                                                         
                                      SELECT PCPLPAGCLI.CODCLI                                          
                                           , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CPF 
                                           , PCCLIENT.CLIENTE                                           
                                           , PCPLPAGCLI.CODPLPAG CODIGOPAGAMENTO                                       
                                           , PCPLPAG.DESCRICAO                                          
                                           , CASE WHEN NVL(NUMPARCELAS,0) > 0 
                                                  THEN NUMPARCELAS
                                                  ELSE CASE WHEN NVL(PRAZO1,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO2,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO3,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO4,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO5,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO6,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO7,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO8,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO9,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO10,0) > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO11,0) > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO12,0) > 0 THEN 1 ELSE 0 END 
                                              END QTPARCELAS                                           
                                           , PCPLPAG.ROWID OID                                          
                                           , DECODE(PCPLPAG.TIPOPRAZO, 'N', 'N', 'S') PARCELAFIXA 
                                       , PCCLIENT.CODCOB CODCOBRANCA
                                        FROM PCCLIENT                                                   
                                           , PCPLPAGCLI                                                 
                                           , PCPLPAG                                                    
                                       WHERE NOT EXISTS (SELECT 1 FROM PCCOBPLPAG WHERE PCCOBPLPAG.CODCOB = PCCLIENT.CODCOB AND PCCOBPLPAG.CODPLPAG = PCPLPAG.CODPLPAG)
                                         AND PCCLIENT.CODCLI = PCPLPAGCLI.CODCLI                        
                                         AND NVL(PCPLPAG.STATUS,'A') = 'A'
                                         AND PCPLPAGCLI.CODPLPAG = PCPLPAG.CODPLPAG                     
                                         AND PCCLIENT.DTEXCLUSAO IS NULL                                
                                         AND PCCLIENT.CGCENT IS NOT NULL
                                      UNION ALL
                                      SELECT PCCLIENT.CODCLI                                          
                                           , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CPF 
                                           , PCCLIENT.CLIENTE                                           
                                           , PCPLPAG.CODPLPAG CODIGOPAGAMENTO                                       
                                           , PCPLPAG.DESCRICAO                                          
                                           , CASE WHEN NVL(NUMPARCELAS,0) > 0 
                                                  THEN NUMPARCELAS
                                                  ELSE CASE WHEN NVL(PRAZO1,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO2,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO3,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO4,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO5,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO6,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO7,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO8,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO9,0)  > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO10,0) > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO11,0) > 0 THEN 1 ELSE 0 END
                                                     + CASE WHEN NVL(PRAZO12,0) > 0 THEN 1 ELSE 0 END 
                                              END QTPARCELAS                                           
                                           , PCPLPAG.ROWID OID                                          
                                           , DECODE(PCPLPAG.TIPOPRAZO, 'N', 'N', 'S') PARCELAFIXA 
                                           , PCCOB.CODCOB CODCOBRANCA
                                        FROM PCCLIENT                                                   
                                           , PCPLPAG                                                    
                                           , PCCOB
                                       WHERE PCPLPAG.NUMDIAS <= PCCOB.PRAZOMAXIMOVENDA
                                         AND NVL(PCPLPAG.STATUS,'A') = 'A'
                                         AND PCCLIENT.DTEXCLUSAO IS NULL                                
                                         AND PCCLIENT.CGCENT IS NOT NULL
                                         AND PCCOB.CODCOB IN (SELECT PCCOB.CODCOB 
                                                                FROM PCCOB 
                                                                   , PCCOB PCCOBCLIENTE
                                                               WHERE PCCOB.NIVELVENDA >= PCCOBCLIENTE.NIVELVENDA
                                                                 AND PCCOBCLIENTE.CODCOB = PCCLIENT.CODCOB) 
                                         AND NOT EXISTS (SELECT 1 FROM PCCOBPLPAG WHERE PCCOBPLPAG.CODCOB = PCCLIENT.CODCOB)
                                   ) A                                                                   
                               WHERE 1=1  ";

            // UNION ALL takes column names from its first branch, so the QTPARCELAS alias in
            // branches two and three still comes out as QTDEPARCELAS and fills Qtdeparcelas.
            return sql;
        }
    }
}
