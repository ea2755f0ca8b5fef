/*
 * Maps client rows from the Oracle PCCLIENT table to objects serialized as the CLIENTE XML
 * element. Listar and Existe open a Persistencia on OracleObjeto's connection string, and Listar
 * passes it the text built by GetSelect along with the caller's where clause, page number and
 * record count. Which source GetSelect uses for LIMITEDISPONIVEL depends on whether the where
 * clause is exactly "1=1". The first read of Documentos turns whatever RG, ANVISA, IEST and
 * SUFRAMA hold at that moment into Documento objects and keeps that list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Integradora.BancoDados;
using Integradora.Galvovio.Selects;

namespace Integradora.QuareTra.Retornos
{
    /// <summary>
    /// Classe que representa um cliente
    /// </summary>
    [XmlType("CLIENTE")]
    public class Cliente : OracleSelect
    {
        /// <summary>
        /// Backing fields. The XmlElement names on the matching properties are the same text as the
        /// column aliases GetSelect produces, for example CODCLIENTE, LIMITEDISPONIVEL and SUFRAMA.
        /// </summary>
        private string oid;
        private string cnpj_cpf;
        private decimal codcliente;
        private string codfilial;
        private string razaosocial;
        private string nomefantasia;
        private string telefone;
        private string email;
        private string bloqueado;
        private string cnpjatendente;
        private string rg;
        private string anvisa;
        private string iest;
        private string suframa;
        private decimal limitecredito;
        private decimal limitedisponivel;
        private decimal descontofinanceiro;
        private decimal valorminimo;
        /// <summary>
        /// Stays null until Documentos is first read or assigned, and the getter treats null as the
        /// signal to build the list.
        /// </summary>
        private List<Documento> documentos;

        /// <summary>
        /// Filled from PCCLIENT.ROWID, the same ROWID that CondicaoVenda.OID carries, and copied
        /// into every Documento that Documentos builds.
        /// </summary>
        [XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        /// <summary>
        /// GetSelect removes every non-digit from CGCENT, so "12.345.678/0001-90" arrives here as
        /// "12345678000190".
        /// </summary>
        [XmlElement(ElementName = "CNPJ_CPF", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CNPJ_CPF
        {
            get
            {
                return this.cnpj_cpf;
            }
            set
            {
                this.cnpj_cpf = value;
            }
        }

        [XmlElement(ElementName = "CODCLIENTE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal CodCliente
        {
            get
            {
                return this.codcliente;
            }
            set
            {
                this.codcliente = value;
            }
        }

        /// <summary>
        /// Unlike the other columns, DataObjectField marks this one as not nullable with length 2.
        /// GetSelect fills it from PCCLIENT.CODFILIALNF.
        /// </summary>
        [XmlElement(ElementName = "CODFILIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, false, 2)]
        public string codFilial
        {
            get
            {
                return this.codfilial;
            }
            set
            {
                this.codfilial = value;
            }
        }

        [XmlElement(ElementName = "RAZAOSOCIAL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string RazaoSocial
        {
            get
            {
                return this.razaosocial;
            }
            set
            {
                this.razaosocial = value;
            }
        }

        [XmlElement(ElementName = "NOMEFANTASIA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string NomeFantasia
        {
            get
            {
                return this.nomefantasia;
            }
            set
            {
                this.nomefantasia = value;
            }
        }

        /// <summary>
        /// GetSelect returns TELENT, or TELCOM when TELENT is NULL. EMail below falls back from
        /// EMAIL to EMAILNFE in the same way.
        /// </summary>
        [XmlElement(ElementName = "TELEFONE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Telefone
        {
            get
            {
                return this.telefone;
            }
            set
            {
                this.telefone = value;
            }
        }

        [XmlElement(ElementName = "EMAIL", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string EMail
        {
            get
            {
                return this.email;
            }
            set
            {
                this.email = value;
            }
        }


        /// <summary>
        /// NVL in GetSelect turns a NULL BLOQUEIO into 'N', so rows from that query never carry
        /// null here.
        /// </summary>
        [XmlElement(ElementName = "BLOQUEADO", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string Bloqueado
        {
            get
            {
                return this.bloqueado;
            }
            set
            {
                this.bloqueado = value;
            }
        }

        /// <summary>
        /// Holds the digits of the linked PCUSUARI row's CGC, or of its CPF when CGC is NULL. The
        /// outer join leaves it null for a client whose CODUSUR1 has no matching row.
        /// </summary>
        [XmlElement(ElementName = "CNPJATENDENTE", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string CNPJAtendente
        {
            get
            {
                return this.cnpjatendente;
            }
            set
            {
                this.cnpjatendente = value;
            }
        }

        /// <summary>
        /// RG, ANVISA, IEST and SUFRAMA feed Documentos, and a null or empty value produces no
        /// document of that type.
        /// </summary>
        [XmlElement(ElementName = "RG", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string RG
        {
            get
            {
                return this.rg;
            }
            set
            {
                this.rg = value;
            }
        }

        [XmlElement(ElementName = "ANVISA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string ANVISA
        {
            get
            {
                return this.anvisa;
            }
            set
            {
                this.anvisa = value;
            }
        }

        [XmlElement(ElementName = "IEST", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string IEST
        {
            get
            {
                return this.iest;
            }
            set
            {
                this.iest = value;
            }
        }

        [XmlElement(ElementName = "SUFRAMA", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public string SUFRAMA
        {
            get
            {
                return this.suframa;
            }
            set
            {
                this.suframa = value;
            }
        }

        [XmlElement(ElementName = "LIMITECREDITO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal LimiteCredito
        {
            get
            {
                return this.limitecredito;
            }
            set
            {
                this.limitecredito = value;
            }
        }

        /// <summary>
        /// When GetSelect is built for a where of exactly "1=1", this equals LimiteCredito
        /// (LIMCRED, or 0 when NULL). Otherwise it is the value FUNCOESVENDAS.BUSCARLIMCREDCLI
        /// returns for the client.
        /// </summary>
        [XmlElement(ElementName = "LIMITEDISPONIVEL", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal LimiteDisponivel
        {
            get
            {
                return this.limitedisponivel;
            }
            set
            {
                this.limitedisponivel = value;
            }
        }

        /// <summary>
        /// GetSelect returns the constant 0 for this column and for VALORMINIMO, so clients listed
        /// through it read 0 in both.
        /// </summary>
        [XmlElement(ElementName = "DESCONTOFINANCEIRO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal DescontoFinanceiro
        {
            get
            {
                return this.descontofinanceiro;
            }
            set
            {
                this.descontofinanceiro = value;
            }
        }

        [XmlElement(ElementName = "VALORMINIMO", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 100)]
        public decimal ValorMinimo
        {
            get
            {
                return this.valorminimo;
            }
            set
            {
                this.valorminimo = value;
            }
        }

        /// <summary>
        /// Built on first read and then cached. Later changes to RG, ANVISA, IEST or SUFRAMA do not
        /// show up until the list is replaced or set to null.
        /// </summary>
        [DataObjectField(false, false, true, 100)]
        public List<Documento> Documentos
        {
            get
            {
                if (this.documentos == null)
                {
                    // Assigning through the property stores a fresh list in the field, which the
                    // loop below then fills through this.documentos.
                    this.Documentos = new List<Documento>();

                    // Each pass handles one source field, in the fixed order RG, ANVISA, IEST,
                    // SUFRAMA, so the list holds at most four entries in that order. Example: RG
                    // "1234", ANVISA null, IEST "ISENTO" and SUFRAMA "" give two documents, RG and
                    // then Inscrição estadual.
                    for (int i = 0; i < 4; ++i)
                    {
                        // A new Documento is created on every pass, even when its source field is
                        // empty. It is dropped further down if no type was set.
                        var doc = new Documento();
                        doc.OID = this.OID;
                        switch (i)
                        {
                            case 0:
                                if (!string.IsNullOrEmpty(this.RG))
                                {
                                    doc.TipoDocumento = "RG";
                                    doc.Identificador = this.RG;
                                }
                                break;

                            case 1:
                                if (!string.IsNullOrEmpty(this.ANVISA))
                                {
                                    doc.TipoDocumento = "ANVISA";
                                    doc.Identificador = this.ANVISA;
                                }
                                break;

                            case 2:
                                if (!string.IsNullOrEmpty(this.IEST))
                                {
                                    // The type text for IEST is the label Inscrição estadual,
                                    // whereas the other three cases use the property name as the
                                    // type.
                                    doc.TipoDocumento = "Inscrição estadual";
                                    doc.Identificador = this.IEST;
                                }
                                break;

                            case 3:
                                if (!string.IsNullOrEmpty(this.SUFRAMA))
                                {
                                    doc.TipoDocumento = "SUFRAMA";
                                    doc.Identificador = this.SUFRAMA;
                                }
                                break;
                        }

                        // TipoDocumento is set only inside the non-empty branches, so this test
                        // discards the passes whose source field was null or empty.
                        if (!string.IsNullOrEmpty(doc.TipoDocumento))
                            this.documentos.Add(doc);
                    }
                }
                return this.documentos;
            }
            set
            {
                this.documentos = value;
            }
        }

        public Cliente()
        {

        }

        /// <summary>
        /// Consulta Clientes passando a Clausula Where
        /// </summary>
        /// <param name="where">Clausula Where</param>
        /// <returns>Cliente</returns>
        public static List<Cliente> Listar(string where, int numeroPagina = 0, int qtdRegistro = 0)
        {
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            // GetSelect receives true only when where is exactly the string "1=1". "1 = 1" or any
            // real filter gives false, which makes the query call BUSCARLIMCREDCLI for each row.
            return db.ListarPaginacao<Cliente>(GetSelect(where == "1=1"), where, numeroPagina, qtdRegistro);
        }

        /// <summary>
        /// Listar os Clientes.
        /// </summary>
        /// <returns>Lista de Clientes</returns>
        public static List<Cliente> Listar()
        {
            // Passing "1=1" also makes GetSelect take LIMITEDISPONIVEL from LIMCRED instead of the
            // per-client function. The paging arguments keep their default of 0.
            return Listar("1=1");
        }

        /// <summary>
        /// Verifica se existe Cliente
        /// </summary>
        /// <returns>Se existir, TRUE, se não, FALSE</returns>
        public static bool Existe(string where)
        {
            // Only the type and the where clause reach Persistencia here; no GetSelect text is
            // passed.
            Persistencia db = new Persistencia(OracleObjeto.GetStringConnection());
            return db.Existe<Cliente>(where);
        }

        /// <summary>
        /// Builds the query from three concatenated pieces. The middle piece starts with a comma so
        /// that it continues the column list after LIMITECREDITO, and the last piece starts with a
        /// comma on a new line, so the pieces must be joined in this order.
        /// </summary>
        public static string GetSelect(bool usaLimiteCadastro)
        {
            // The inner select is wrapped as A so that filters after the outer WHERE 1=1 can name
            // its aliases, such as CNPJ_CPF, CODCLIENTE and DTULTIMAMODIFICACAO; Oracle does not
            // allow that in the WHERE of the select that defines them. Only rows with a NULL
            // DTEXCLUSAO and a present CGCENT are returned. PCUSUARI is outer-joined on CODUSUR1,
            // so clients without a match are kept. GREATEST yields NULL if either date is NULL.
            var select = @"SELECT A.*                                                               
                                FROM (SELECT PCCLIENT.ROWID OID
                                           , PCCLIENT.CODCLI CODCLIENTE                                                      
                                           , REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]','') CNPJ_CPF                       
                                           , PCCLIENT.CLIENTE RAZAOSOCIAL                                                    
                                           , PCCLIENT.FANTASIA NOMEFANTASIA                                                  
                                           , NVL(PCCLIENT.TELENT, PCCLIENT.TELCOM) TELEFONE                                  
                                           , NVL(PCCLIENT.EMAIL, PCCLIENT.EMAILNFE) EMAIL                                    
                                           , NVL(PCCLIENT.BLOQUEIO, 'N') BLOQUEADO
                                           , NVL(PCCLIENT.LIMCRED, 0) LIMITECREDITO";
            // True uses the stored LIMCRED as the available limit, which matches LIMITECREDITO.
            // False calls FUNCOESVENDAS.BUSCARLIMCREDCLI once per client row with the arguments
            // shown.
            if (usaLimiteCadastro)
            {
                select += @", NVL(PCCLIENT.LIMCRED,0) LIMITEDISPONIVEL"; 
            }
            else
            {
                select += @",FUNCOESVENDAS.BUSCARLIMCREDCLI(PCCLIENT.CODCLI, NULL, 'D', 'S') LIMITEDISPONIVEL";
            }

            select += @"
                                           , 0 DESCONTOFINANCEIRO                                                          
                                           , 0 VALORMINIMO                                                                      
                                           , REGEXP_REPLACE(NVL(PCUSUARI.CGC,PCUSUARI.CPF), '[^0-9]','') CNPJATENDENTE                        
                                             --Campo auxiliar para filtro                                                    
                                           , TRUNC(GREATEST(PCCLIENT.DTCADASTRO, PCCLIENT.DTULTALTER)) DTULTIMAMODIFICACAO   
                                             --Para montar o array de documentos                                             
                                           , PCCLIENT.ANVISA                                                                 
                                           , PCCLIENT.IEST                                                                   
                                           , PCCLIENT.RG                                                                     
                                           , PCCLIENT.CODSUFRAMA SUFRAMA 
                                           , PCCLIENT.CODFILIALNF CODFILIAL 
                                        FROM PCCLIENT                                                                        
                                           , PCUSUARI                                                                        
                                       WHERE PCCLIENT.CODUSUR1 = PCUSUARI.CODUSUR(+)                                         
                                         AND PCCLIENT.DTEXCLUSAO IS NULL                                                     
                                         AND PCCLIENT.CGCENT IS NOT NULL
                                   ) A                                                                   
                               WHERE 1=1  ";

            // The text ends with WHERE 1=1, so any condition added after it must begin with AND.
            return select;
        }
    }
}
