/*
 * Maps rows of a price query to TabelaPreco objects. Each property pairs an XML element name with
 * a column alias of the SELECT, and the static methods pass one of two SQL texts plus a caller's
 * filter to Persistencia. Listar picks the query from the UsaMedicamento flag: the medicamento
 * query prices through commercial conditions from the VIEW_OL views, while the padrão query prices
 * through the PCTABPR column chosen by the payment plan's NUMPR. Both build an inner row per
 * client, product and branch, derive PODECOMPRAR from the client's block flags, and then add
 * IMPEDIMENTO in an outer SELECT that keeps only rows with a positive PRECOFINAL. No state is
 * shared between calls, and each call constructs its own Persistencia.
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
    /// XmlSerializer writes instances under the type name TABELAPRECO; the properties hold no
    /// logic, so an instance carries whatever Persistencia or a caller assigned.
    /// </summary>
    [XmlType("TABELAPRECO")]
    public class TabelaPreco : OracleSelect
    {
        /// <summary>
        /// Backing fields for the properties below; the strings stay null and the decimals 0 until
        /// a setter assigns them.
        /// </summary>
        private string oid;
        private string cnpj_filial;
        private string cnpj_cpf;
        private string podecomprar;
        private string restricaovenda;
        private string impedimento;
        private string codbarraean;
        private decimal estoqueatual;
        private decimal limitedisponivel;
        private decimal numerotabela;
        private decimal precofinal;
        private decimal descontocomercial;
        private decimal descontofinanceiro;
        private decimal descontobonificado;
        private decimal descontoadicional;
        private decimal precofabrica;
        private decimal vlst;

        /// <summary>
        /// DataObjectField arguments are primary key, identity, nullable and length, so this is
        /// declared non-key, non-identity, nullable, length 10; the medicamento query fills OID
        /// from PCPRODUT.ROWID, the padrão query from PCTABPR.ROWID.
        /// </summary>
        [XmlElement(ElementName="OID", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        /// <summary>
        /// Both queries strip every non-digit with REGEXP_REPLACE, so a branch CGC stored as
        /// '12.345.678/0001-90' arrives as '12345678000190'.
        /// </summary>
        [XmlElement(ElementName="CNPJ_FILIAL", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJ_Filial
        {
            get { return cnpj_filial; }
            set { cnpj_filial = value; }
        }

        /// <summary>
        /// Client CGCENT with the same digit-only stripping as the branch CNPJ.
        /// </summary>
        [XmlElement(ElementName="CNPJ_CPF", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 20)]
        public string CNPJ_CPF
        {
            get { return cnpj_cpf; }
            set { cnpj_cpf = value; }
        }

        /// <summary>
        /// 'S' only when both PCCLIENT.BLOQUEIO and BLOQUEIOSEFAZ equal 'N'; any other value,
        /// including NULL in either column, yields 'N', because a comparison with NULL is not true
        /// and the CASE falls to ELSE.
        /// </summary>
        [XmlElement(ElementName="PODECOMPRAR", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 1)]
        public string PodeComprar
        {
            get { return podecomprar; }
            set { podecomprar = value; }
        }

        /// <summary>
        /// Both queries select a literal NULL here, so this stays null unless code sets it.
        /// </summary>
        [XmlElement(ElementName="RESTRICAOVENDA", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 1)]
        public string RestricaoVenda
        {
            get { return restricaovenda; }
            set { restricaovenda = value; }
        }

        /// <summary>
        /// Computed by the outer SELECT from PODECOMPRAR: 'Cliente bloqueado' when it is 'N',
        /// otherwise NULL; e.g. BLOQUEIO 'S' gives PodeComprar 'N' and this text.
        /// </summary>
        [XmlElement(ElementName="IMPEDIMENTO", DataType="VARCHAR2", IsNullable=true)]
        [DataObjectField(false, false, true, 1)]
        public string Impedimento
        {
            get { return impedimento; }
            set { impedimento = value; }
        }

        /// <summary>
        /// Taken from PCPRODUT.CODAUXILIAR through TO_CHAR; both queries skip products whose
        /// CODAUXILIAR is NULL, which matches the non-nullable declaration.
        /// </summary>
        [XmlElement(ElementName="CODBARRAEAN", DataType="VARCHAR2", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public string Codbarraean
        {
            get { return codbarraean; }
            set { codbarraean = value; }
        }

        [XmlElement(ElementName="ESTOQUEATUAL", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal EstoqueAtual
        {
            get { return estoqueatual; }
            set { estoqueatual = value; }
        }

        /// <summary>
        /// Both queries read PCCLIENT.LIMCRED directly.
        /// </summary>
        [XmlElement(ElementName="LIMITEDISPONIVEL", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal LimiteDisponivel
        {
            get { return limitedisponivel; }
            set { limitedisponivel = value; }
        }

        [XmlElement(ElementName="NUMEROTABELA", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal NumeroTabela
        {
            get { return numerotabela; }
            set { numerotabela = value; }
        }

        /// <summary>
        /// Every row either query returns has a value above 0 here, since both outer queries end
        /// with WHERE A.PRECOFINAL &gt; 0.
        /// </summary>
        [XmlElement(ElementName="PRECOFINAL", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal PrecoFinal
        {
            get { return precofinal; }
            set { precofinal = value; }
        }

        /// <summary>
        /// Nonzero only in the medicamento query and only for TIPOPROMOCAO 'D', where it is
        /// PERCDESC with NULL as 0; the padrão query selects 0.
        /// </summary>
        [XmlElement(ElementName="DESCONTOCOMERCIAL", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal DescontoComercial
        {
            get { return descontocomercial; }
            set { descontocomercial = value; }
        }

        /// <summary>
        /// Medicamento query: PERCDESCFIN (NULL as 0) for TIPOPROMOCAO 'D' or 'P', else 0; padrão
        /// query: always 0.
        /// </summary>
        [XmlElement(ElementName="DESCONTOFINANCEIRO", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal DescontoFinanceiro
        {
            get { return descontofinanceiro; }
            set { descontofinanceiro = value; }
        }

        /// <summary>
        /// Medicamento query reads PERCBONIFICVENDA from the condition; padrão query selects 0.
        /// </summary>
        [XmlElement(ElementName="DESCONTOBONIFICADO", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal DescontoBonificado
        {
            get { return descontobonificado; }
            set { descontobonificado = value; }
        }

        /// <summary>
        /// Both queries select the literal 0.
        /// </summary>
        [XmlElement(ElementName="DESCONTOADICIONAL", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal DescontoAdicional
        {
            get { return descontoadicional; }
            set { descontoadicional = value; }
        }

        /// <summary>
        /// Selected only by the medicamento query; the padrão SELECT has no PRECOFABRICA column.
        /// </summary>
        [XmlElement(ElementName="PRECOFABRICA", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal PrecoFabrica
        {
            get { return precofabrica; }
            set { precofabrica = value; }
        }

        /// <summary>
        /// The element name VLSTPRECO matches the medicamento query's alias, which takes VLSTPRECO
        /// for TIPOPROMOCAO 'P' and VLST otherwise, turning NULL into 0; the padrão query selects
        /// PCTABPR.VLST under the name VLST.
        /// </summary>
        [XmlElement(ElementName="VLSTPRECO", DataType="NUMBER", IsNullable=false)]
        [DataObjectField(false, false, false, 20)]
        public decimal VlST
        {
            get { return vlst; }
            set { vlst = value; }
        }



        #region OracleSelect Implementation

        /// <summary>
        /// Public parameterless constructor, which XmlSerializer requires to create instances.
        /// </summary>
        public TabelaPreco ()
        {
        }


        /// <summary>
        /// Chooses the SQL text from UsaMedicamento and hands it, with the where text unchanged, to
        /// Persistencia.Listar on the connection string from OracleObjeto; the where text is SQL,
        /// so callers must write it in the database's syntax and with the column names the chosen
        /// query exposes.
        /// </summary>
        public static List<TabelaPreco> Listar (string where, bool UsaMedicamento)
        {
            Persistencia db = new Persistencia (OracleObjeto.GetStringConnection ());
            if (UsaMedicamento)
                return db.Listar <TabelaPreco> (GetSelectMedicamento (), where);
            else
                return db.Listar <TabelaPreco> (GetSelectPadrao (), where);
        }



        /// <summary>
        /// Passes "1=1", a predicate true for every row, so the caller adds no condition beyond the
        /// query's own.
        /// </summary>
        public static List<TabelaPreco> Listar(bool UsaMedicamento)
        {
            return Listar ("1=1", UsaMedicamento);
        }



        /// <summary>
        /// Asks Persistencia whether any TabelaPreco row satisfies where; unlike Listar it supplies
        /// neither price query, so its result does not go through the medicamento or padrão SQL.
        /// </summary>
        public static bool Existe (string where)
        {
            Persistencia db = new Persistencia (OracleObjeto.GetStringConnection ());
            return db.Existe <TabelaPreco> (where);
        }


//COMANDOS OPERACIONAIS PARA QUARETRA
public static String GetSelectMedicamento()
{
  // Medicamento query: prices come from the commercial conditions registered for the system code
  // QUARETRA that are valid today and linked to the customer through VIEW_OL_CONDVENDACLI.
  String sql =
                                @"SELECT A.*                                                                                            
                                   , CASE WHEN A.PODECOMPRAR = 'N'                                                                  
                                          THEN 'Cliente bloqueado'                                                               
                                          ELSE NULL                                                                                
                                     END IMPEDIMENTO  --Verifica se comprar ou não                                                                              
                                FROM (SELECT PCCLIENT.CODCLI --Código do cliente
                                           , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CPF --CNPJ/CPF do cliente, sem formatação                           
                                           , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL --CNPJ/CPF da filial, sem formatação                           
                                           , PCCLIENT.CLIENTE --Nome do cliente
                                           , TO_CHAR(PCPRODUT.CODAUXILIAR) CODBARRAEAN --Código de barra do produto
                                           , PCCLIENT.LIMCRED LIMITEDISPONIVEL --Limite do cliente
                                           --, FUNCOESVENDAS.BUSCARLIMCREDCLI(PCCLIENT.CODCLI, NULL, 'D', 'N') LIMITEDISPONIVEL  
                                           , CASE WHEN (PCCLIENT.BLOQUEIO = 'N') AND (PCCLIENT.BLOQUEIOSEFAZ = 'N')            
                                                  THEN 'S'                                                                       
                                                  ELSE 'N'                                                                       
                                             END PODECOMPRAR --Verifica-se o cliente esta bloqueado ou não                                                                         
                                           , VIEW_OL_CONDVENDAPROD.CODCONDICAOVENDA NUMTABELAPRECO --MOD23-CONDIÇÃO COMERCIAL --Número da tabela de preço utilizado
                                           , CASE WHEN VIEW_OL_CONDVENDAPROD.TIPOPROMOCAO = 'P'  THEN NVL(VIEW_OL_CONDVENDAPROD.VLSTPRECO,0) ELSE NVL(VIEW_OL_CONDVENDAPROD.VLST,0) END AS VLSTPRECO --MOD23-VALOR DO ST SOBRE PREÇO BRUTO -- Valor do ST
                                           , PCPRODUT.ROWID OID --RowID tabela de preço (não e necessário)                                                             
                                           , CASE WHEN (VIEW_OL_CONDVENDAPROD.TIPOPROMOCAO = 'P') THEN
                                               (VIEW_OL_CONDVENDAPROD.PRECOPROMOCIONAL + NVL(VIEW_OL_CONDVENDAPROD.VLST,0))
                                             ELSE
                                               (ROUND(VIEW_OL_CONDVENDAPROD.PRECO * (1 - (NVL(VIEW_OL_CONDVENDAPROD.PERCDESC,0) / 100)), NUMCASASDECVENDA) + NVL(VIEW_OL_CONDVENDAPROD.VLST,0))
                                             END PRECOFINAL --MOD23-PREÇO LIQUIDO + ST SOBRE PREÇO LIQUIDO --Preço final
                                           , CASE WHEN VIEW_OL_CONDVENDAPROD.TIPOPROMOCAO = 'D' THEN NVL(VIEW_OL_CONDVENDAPROD.PERCDESC,0) ELSE 0 END  DESCONTOCOMERCIAL --Desconto comercial
                                           , CASE WHEN VIEW_OL_CONDVENDAPROD.TIPOPROMOCAO IN('D', 'P')  THEN NVL(VIEW_OL_CONDVENDAPROD.PERCDESCFIN,0) ELSE 0 END  DESCONTOFINANCEIRO --Desconto financeiro                                                                 
                                           , VIEW_OL_CONDVENDAPROD.PERCBONIFICVENDA DESCONTOBONIFICADO --MOD23-NA CONDIÇÃO COMERCIAL FICA O % BONIFIC. VENDA--Desconto bonificado
                                           , 0 DESCONTOADICIONAL --Desconto adicional
                                           , NVL(PCEST.QTESTGER,0) - NVL(PCEST.QTBLOQUEADA,0) - NVL(PCEST.QTRESERV,0) QTDISPONIVEL --Estoque disponível
                                           , VIEW_OL_CONDVENDAPROD.PRECOFABRICA --MOD23
                                           , NULL RESTRICAOVENDA  --Observação de restrição de venda
                                           , PCPLPAG.CODPLPAG CODPLANOPAGAMENTO --Código do plano de pagamento                                                
                                      FROM PCCLIENT                                                                                
                                         , PCPLPAG                                                                                 
                                         , VIEW_OL_CONDVENDAPROD --MOD23                                                                                 
                                         , PCEST                                                                                   
                                         , PCPRACA                                                                                 
                                         , PCPRODUT                                                                                
                                         , PCFILIAL                                                                                
                                         , VIEW_OL_CONDVENDACLI --MOD23                                            
                                         , PCCONDICAOVENDA --MOD23                                            
                                         , PCCONSUM
                                     WHERE PCCLIENT.CODPRACA = PCPRACA.CODPRACA                                                    
                                       AND VIEW_OL_CONDVENDAPROD.NUMREGIAO = PCPRACA.NUMREGIAO --MOD23
                                       AND VIEW_OL_CONDVENDAPROD.CODFILIAL = PCFILIAL.CODIGO --MOD23
                                       AND VIEW_OL_CONDVENDAPROD.CODPROD = PCPRODUT.CODPROD --MOD23                                                     
                                       AND PCPRODUT.CODPROD = PCEST.CODPROD                                                        
                                       AND PCEST.CODFILIAL = PCFILIAL.CODIGO    
                                       AND PCPRODUT.CODAUXILIAR IS NOT NULL                                              
                                       AND TRUNC(SYSDATE) BETWEEN PCCONDICAOVENDA.DTVALIDINICIAL AND PCCONDICAOVENDA.DTVALIDFINAL --MOD23 
                                       AND PCPRODUT.DTEXCLUSAO IS NULL 
                                       AND NVL(PCPRODUT.OBS,'X') <> 'PV'   
                                       AND PCFILIAL.CODIGO <> '99'
                                       AND PCFILIAL.DTEXCLUSAO IS NULL
                                       AND PCCLIENT.DTEXCLUSAO IS NULL
                                       AND VIEW_OL_CONDVENDAPROD.CODSISTEMA = 'QUARETRA' --MOD23
                                       AND VIEW_OL_CONDVENDACLI.CODSISTEMA = VIEW_OL_CONDVENDAPROD.CODSISTEMA --MOD23
                                       AND VIEW_OL_CONDVENDACLI.CODCONDICAOVENDA = VIEW_OL_CONDVENDAPROD.CODCONDICAOVENDA --MOD23
                                       AND VIEW_OL_CONDVENDACLI.CODCLI = PCCLIENT.CODCLI --MOD23
                                       AND VIEW_OL_CONDVENDACLI.CODPLPAG = PCPLPAG.CODPLPAG
                                       AND VIEW_OL_CONDVENDAPROD.CODCONDICAOVENDA = PCCONDICAOVENDA.CODCONDICAOVENDA --MOD23                                       
                                       AND (NVL(VIEW_OL_CONDVENDAPROD.PRECO,0) > 0) --MOD23
                                    ) A                                                                                            
                             WHERE A.PRECOFINAL > 0 ";
  
  
  // For TIPOPROMOCAO 'P', PRECOFINAL is PRECOPROMOCIONAL plus VLST; otherwise it is PRECO less
  // PERCDESC percent, rounded to NUMCASASDECVENDA places, plus VLST, with NULL discount or ST read
  // as 0. Example: PRECO 100, PERCDESC 10, two places, VLST 5 gives ROUND(90,2)+5 = 95. A NULL
  // PRECOPROMOCIONAL makes PRECOFINAL NULL, and the outer > 0 test drops that row. QTDISPONIVEL is
  // QTESTGER minus blocked and reserved quantity, e.g. 50-5-10 = 35. Rows also need PRECO above 0,
  // no DTEXCLUSAO, branch code not '99', and product OBS not 'PV'.
  return sql; 
}


/// <summary>
/// Prices from PCTABPR: the payment plan's NUMPR picks one of PVENDA1 to PVENDA7, and any other
/// NUMPR, NULL included, falls back to PVENDA1. Example: NUMPR 3 reads PVENDA3, NUMPR 9 reads
/// PVENDA1.
/// </summary>
public static String GetSelectPadrao()
{
  // The price CASE appears twice, in the inner select list and again in the inner WHERE, so rows
  // whose chosen price is 0 or NULL are dropped before the outer PRECOFINAL > 0 test; change both
  // copies together. PCTABPR rows are matched to the client through PCPRACA.NUMREGIAO. The query
  // has no date window. Every discount column is the literal 0. It keeps the same exclusion, stock
  // and CNPJ rules as the medicamento query.
  String sql =
                                @"SELECT A.*                                                                                            
                                   , CASE WHEN A.PODECOMPRAR = 'N'                                                                  
                                          THEN 'Cliente bloqueado'                                                               
                                          ELSE NULL                                                                                
                                     END IMPEDIMENTO  --Verifica se comprar ou não                                                                              
                                FROM (SELECT PCCLIENT.CODCLI --Código do cliente
                                           , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') CNPJ_CPF --CNPJ/CPF do cliente, sem formatação                           
                                           , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_FILIAL --CNPJ/CPF da filial, sem formatação                           
                                           , PCCLIENT.CLIENTE --Nome do cliente
                                           , TO_CHAR(PCPRODUT.CODAUXILIAR) CODBARRAEAN --Código de barra do produto
                                           , PCCLIENT.LIMCRED LIMITEDISPONIVEL --Limite do cliente
                                           --, FUNCOESVENDAS.BUSCARLIMCREDCLI(PCCLIENT.CODCLI, NULL, 'D', 'N') LIMITEDISPONIVEL  
                                           , CASE WHEN (PCCLIENT.BLOQUEIO = 'N') AND (PCCLIENT.BLOQUEIOSEFAZ = 'N')            
                                                  THEN 'S'                                                                       
                                                  ELSE 'N'                                                                       
                                             END PODECOMPRAR --Verifica-se o cliente esta bloqueado ou não                                                                         
                                           , PCPLPAG.NUMPR NUMTABELAPRECO --Número da tabela de preço utilizado
                                           , PCTABPR.VLST -- Valor do ST
                                           , PCTABPR.ROWID OID --RowID tabela de preço (não e necessário)                                                             
                                           , CASE WHEN PCPLPAG.NUMPR = 1 THEN PCTABPR.PVENDA1                                      
                                                  WHEN PCPLPAG.NUMPR = 2 THEN PCTABPR.PVENDA2                                      
                                                  WHEN PCPLPAG.NUMPR = 3 THEN PCTABPR.PVENDA3                                      
                                                  WHEN PCPLPAG.NUMPR = 4 THEN PCTABPR.PVENDA4                                      
                                                  WHEN PCPLPAG.NUMPR = 5 THEN PCTABPR.PVENDA5                                      
                                                  WHEN PCPLPAG.NUMPR = 6 THEN PCTABPR.PVENDA6                                      
                                                  WHEN PCPLPAG.NUMPR = 7 THEN PCTABPR.PVENDA7  
                                                  ELSE PCTABPR.PVENDA1 
                                             END PRECOFINAL --Preço final do produto
                                           , 0 DESCONTOCOMERCIAL --Desconto comercial
                                           , 0 DESCONTOFINANCEIRO --Desconto financeiro                                                                 
                                           , 0 DESCONTOBONIFICADO --Desconto bonificado
                                           , 0 DESCONTOADICIONAL --Desconto adicional
                                           , NVL(PCEST.QTESTGER,0) - NVL(PCEST.QTBLOQUEADA,0) - NVL(PCEST.QTRESERV,0) QTDISPONIVEL --Estoque disponível
                                           , NULL RESTRICAOVENDA  --Observação de restrição de venda
                                           , PCPLPAG.CODPLPAG CODPLANOPAGAMENTO --Código do plano de pagamento                                                
                                      FROM PCCLIENT                                                                                
                                         , PCPLPAG                                                                                 
                                         , PCTABPR                                                                                 
                                         , PCEST                                                                                   
                                         , PCPRACA                                                                                 
                                         , PCPRODUT                                                                                
                                         , PCFILIAL                                                                                
                                     WHERE PCCLIENT.CODPRACA = PCPRACA.CODPRACA                                                    
                                       AND PCTABPR.NUMREGIAO = PCPRACA.NUMREGIAO                                                   
                                       AND PCTABPR.CODPROD = PCPRODUT.CODPROD                                                      
                                       AND PCPRODUT.CODPROD = PCEST.CODPROD                                                        
                                       AND PCEST.CODFILIAL = PCFILIAL.CODIGO    
                                       AND PCPRODUT.CODAUXILIAR IS NOT NULL                                              
                                       AND PCPRODUT.DTEXCLUSAO IS NULL 
                                       AND NVL(PCPRODUT.OBS,'X') <> 'PV'   
                                       AND PCFILIAL.CODIGO <> '99'
                                       AND PCFILIAL.DTEXCLUSAO IS NULL
                                       AND PCCLIENT.DTEXCLUSAO IS NULL
                                       AND (CASE WHEN PCPLPAG.NUMPR = 1 THEN PCTABPR.PVENDA1                                      
                                                 WHEN PCPLPAG.NUMPR = 2 THEN PCTABPR.PVENDA2                                      
                                                 WHEN PCPLPAG.NUMPR = 3 THEN PCTABPR.PVENDA3                                      
                                                 WHEN PCPLPAG.NUMPR = 4 THEN PCTABPR.PVENDA4                                      
                                                 WHEN PCPLPAG.NUMPR = 5 THEN PCTABPR.PVENDA5                                      
                                                 WHEN PCPLPAG.NUMPR = 6 THEN PCTABPR.PVENDA6                                      
                                                 WHEN PCPLPAG.NUMPR = 7 THEN PCTABPR.PVENDA7  
                                                 ELSE PCTABPR.PVENDA1 
                                            END) > 0
                                    ) A                                                                                            
                             WHERE A.PRECOFINAL > 0 ";
  
  
  // Each call builds and returns the same constant text; the caller's filter reaches Persistencia
  // separately, through the where argument of Listar.
  return sql; 
}

        #endregion OracleSelect Implementation
    }
}
