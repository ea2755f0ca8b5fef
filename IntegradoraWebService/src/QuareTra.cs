/*
 * Serves web-service calls that list ERP records and accept sales orders. Each list method builds
 * an SQL WHERE text that starts as "1=1", appends " AND ..." conditions from whichever optional
 * arguments were given, and hands the text to a Listar method of the matching return type. Many
 * methods first call GetUsaMedicamento, which reads the ERP parameter row, and pick between a
 * medicine set and a distribution set of queries or tables. InserirPedido validates through
 * ValidarCabecalhoPedido, stages the header and items inside a CommittableTransaction set as
 * Transaction.Current, and only after the commit runs an import procedure and reads back the
 * generated order number or the import's note.
 */
using Integradora.Biblioteca.Dictionaries;
using Integradora.Biblioteca.Tools;
using Integradora.BancoDados;
using Integradora.QuareTra.Retornos;
using Integradora.Galvovio.Tabelas;
using Integradora.Galvovio.Selects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Text;
using System.Transactions;


namespace Integradora.WebService
{
    /// <summary>
    /// Holds no per-call state in fields, so every public call stands alone. The mode flag is not
    /// cached: each GetUsaMedicamento call evaluates SelectParametro.Listar again, and some methods
    /// call it more than once.
    /// </summary>
    public class QuareTra : IQuareTra
    {
        private readonly char[] Numeros = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        /// <summary>
        /// Lista de boletos referente aos pedidos de venda
        /// </summary>
        /// <param name="DataInicial">Opcional informar</param>
        /// <param name="DataFinal">Opcional informar</param>
        /// <param name="listaPedido">Opcional informar</param>
        /// <returns>Lista de boletos dos pedidos</returns>
        public List<Boleto> ListarBoletos(DateTime? DataInicial, DateTime? DataFinal, List<string> listaPedido)
        {
            // Both branches below build the same filter text, and the mode only chooses between
            // Boleto.Listar and Boleto.ListarDistribuicao. listaPedido must not be null, because
            // Count() on a null list throws ArgumentNullException; pass an empty list to skip the
            // order filter.
            List<Boleto> lista = new List<Boleto>();

            // Starting from "1=1" lets every later condition be appended as " AND ..." whether or
            // not an earlier one was added. With no arguments the query runs unfiltered.
            string filtro = "1=1";

            if(GetUsaMedicamento())
            {
                if (listaPedido.Count() > 0)
                {
                    // AplicarAspas rewrites the caller's list in place, so after this call its
                    // entries are quoted: 123 becomes '123'. The caller sees the quoted values
                    // afterwards, and passing the same list again would quote them a second time.
                    AplicarAspas(listaPedido);
                    string strListaPedidos = string.Join(",", listaPedido.ToArray());
                    // A single empty or null entry quotes to "''", and that case is skipped so no
                    // IN ('') condition is added. Two such entries give "'',''", which is not
                    // equal to "''" and still adds a condition.
                    if (!string.IsNullOrEmpty(strListaPedidos) && strListaPedidos != "''")
                        filtro += " AND PCPEDC.NUMPEDCLI IN (" + strListaPedidos + ")";
                }

                // The date range is applied only when both bounds are given. A single bound on its
                // own is ignored.
                if (DataInicial != null && DataFinal != null)
                {
                    // Each bound is formatted with the current culture's short date pattern and
                    // then parsed by Oracle with the 'dd-mm-yyyy' mask, so the two formats must
                    // agree. .Date drops the time, so both ends are midnight, and BETWEEN includes
                    // both of them.
                    filtro += string.Format(" AND PCPREST.DTEMISSAO BETWEEN to_date('{0}', 'dd-mm-yyyy') AND to_date('{1}', 'dd-mm-yyyy') ",
                        Convert.ToDateTime(DataInicial.ToString()).Date.ToShortDateString(), Convert.ToDateTime(DataFinal.ToString()).Date.ToShortDateString());
                }
                lista = Boleto.Listar(filtro);
            }
            else
            {
                // Same filter construction as the medicine branch above. Only the listing call at
                // the end differs.
                if (listaPedido.Count() > 0)
                {
                    AplicarAspas(listaPedido);
                    string strListaPedidos = string.Join(",", listaPedido.ToArray());
                    if (!string.IsNullOrEmpty(strListaPedidos) && strListaPedidos != "''")
                        filtro += " AND PCPEDC.NUMPEDCLI IN (" + strListaPedidos + ")";
                }

                if (DataInicial != null && DataFinal != null)
                {
                    filtro += string.Format(" AND PCPREST.DTEMISSAO BETWEEN to_date('{0}', 'dd-mm-yyyy') AND to_date('{1}', 'dd-mm-yyyy') ",
                        Convert.ToDateTime(DataInicial.ToString()).Date.ToShortDateString(), Convert.ToDateTime(DataFinal.ToString()).Date.ToShortDateString());
                }
                lista = Boleto.ListarDistribuicao(filtro);
            }

            return lista;
        }

        /// <summary>
        /// Replaces each entry with its escaped value wrapped in single quotes. For example, ab'c
        /// becomes 'ab''c' and a null entry becomes ''. The list passed in is changed instead of a
        /// new one being returned.
        /// </summary>
        private static void AplicarAspas(List<string> registros)
        {
            for (int i = 0; i < registros.Count(); i++)
            {
                registros[i] = string.Format("'{0}'", EscaparAspas(registros[i]));
            }
        }

        /// <summary>
        /// Doubles every apostrophe so the value can sit inside an SQL string literal, so O'K
        /// becomes O''K. A null value is returned as null, and string.Format later turns that into
        /// nothing between the quotes.
        /// </summary>
        private static string EscaparAspas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Builds the comma-separated body of an SQL IN clause. Each entry goes through
        /// Numbers.OnlyNumbers, with null treated as an empty string, and is wrapped in single
        /// quotes, so two entries give the shape 'x','y'. Unlike AplicarAspas, it leaves the input
        /// list unchanged.
        /// </summary>
        private static string JuntarNumerosEntreAspas(List<string> registros)
        {
            return string.Join(",", registros.Select(r => string.Format("'{0}'", Numbers.OnlyNumbers(r ?? string.Empty))).ToArray());
        }

        /// <summary>
        /// Lista cliente a partir do CNPJ/CPF
        /// </summary>
        /// <param name="listaCNPJCPF">Opcional informar</param>
        /// <returns>Lista de clientes</returns>
        public List<Cliente> ListarCliente(List<string> listaCNPJCPF, bool ApenasModificados, int numeroPagina = 0, int qtdRegistro = 0)
        {
            // Every argument is optional. The CNPJ/CPF list and the recent-changes flag combine
            // with AND, and paging values are passed through.
            string filtro = "1=1";

            if (listaCNPJCPF.Count() > 0)
            {
                // The argument values are reduced through OnlyNumbers, but A.CNPJ_CPF is compared
                // as stored, so a row matches only when the column holds the same text.
                string strListaCNPJ = JuntarNumerosEntreAspas(listaCNPJCPF);
                if (!string.IsNullOrEmpty(strListaCNPJ) && strListaCNPJ != "''")
                    filtro += " AND A.CNPJ_CPF IN (" + strListaCNPJ + ")";
            }

            // TRUNC(SYSDATE)-1 is midnight at the start of the previous day by the database clock.
            // A call at 15:00 on one day therefore returns rows changed since 00:00 of the day
            // before, which is up to 39 hours back.
            if (ApenasModificados)
            {
                filtro += " AND A.DTULTIMAMODIFICACAO >= TRUNC(SYSDATE)-1";
            }

            // numeroPagina and qtdRegistro go to Cliente.Listar untouched, and both default to 0
            // when the caller leaves them out.
            var lista = Cliente.Listar(filtro, numeroPagina, qtdRegistro);
            return lista;
        }

        /// <summary>
        /// Lista estoque
        /// </summary>
        /// <param name="CNPJFilial">Opcional informar</param>
        /// <param name="listaCodigoBarra">Opcional informar</param>
        /// <returns>Lista de estoque dos produtos</returns>
        public List<Estoque> ListarEstoque(string CNPJFilial, List<string> listaCodigoBarra)
        {
            // Barcode list and branch CNPJ are both optional. With neither given, every stock row
            // returned by Estoque.Listar comes back.
            string filtro = "1=1";

            if (listaCodigoBarra.Count() > 0)
            {
                // Barcodes go through the same digit reduction and quoting as the CNPJ lists.
                string strListaCodBarra = JuntarNumerosEntreAspas(listaCodigoBarra);
                if (!string.IsNullOrEmpty(strListaCodBarra) && strListaCodBarra != "''")
                    filtro += " AND CODBARRAEAN IN (" + strListaCodBarra + ")";
            }

            // The branch CNPJ is only escaped, not reduced to digits. It must therefore match
            // CNPJ_FILIAL exactly as stored, punctuation included.
            if (!string.IsNullOrEmpty(CNPJFilial))
            {
                filtro += string.Format(" AND CNPJ_FILIAL = '{0}'", EscaparAspas(CNPJFilial));
            }

            var lista = Estoque.Listar(filtro);
            return lista;
        }

        /// <summary>
        /// Lista faturamento de pedidos de vendas
        /// </summary>
        /// <param name="NumPedVan">Opcional informar</param>
        /// <param name="CnpjCpfCli">Opcional informar</param>
        /// <returns>Lista de faturamento</returns>
        public List<Faturamento> ListarFaturamento(string NumPedVan, string CnpjCpfCli)
        {
            // Unlike most filters here, these two arguments are tested for null, not for empty. An
            // empty string still adds a condition.
            string filtro = "1=1";

            if (NumPedVan != null)
            {
                // An empty NumPedVan gives IN (''). Oracle treats '' as NULL, so that condition
                // matches no row.
                filtro += " AND PCPEDC.NUMPEDCLI IN ('" + EscaparAspas(NumPedVan) + "')";
            }
            if (CnpjCpfCli != null)
            {
                // The client value is passed through OnlyNumbers, but CGCENT is compared as
                // stored, so only rows whose CGCENT already holds that exact text match.
                filtro += " AND PCCLIENT.CGCENT IN ('" + Numbers.OnlyNumbers(CnpjCpfCli) + "')";
            }
            // The mode flag is handed to Faturamento.Listar, which chooses its own query from it.
            var lista = Faturamento.Listar(filtro, GetUsaMedicamento());
            return lista;
        }

        /// <summary>
        /// Lista de pedidos
        /// </summary>
        /// <param name="DataInicial">Opcional informar</param>
        /// <param name="DataFinal">Opcional informar</param>
        /// <param name="listaPedido">Opcional informar</param>
        /// <returns>Lista de pedidos</returns>
        public List<ListaPedido> ListarPedidos(DateTime? DataInicial, DateTime? DataFinal, List<string> listaPedido)
        {
            // Has no mode branch. It filters on order number and on the order date PCPEDC.DATA.
            string filtro = "1=1";

            if (listaPedido.Count() > 0)
            {
                // The caller's list is quoted in place here as well.
                AplicarAspas(listaPedido);
                string strListaPedidos = string.Join(",", listaPedido.ToArray());
                if (!string.IsNullOrEmpty(strListaPedidos) && strListaPedidos != "''")
                    filtro += " AND PCPEDC.NUMPEDCLI IN (" + strListaPedidos + ")";
            }

            if (DataInicial != null && DataFinal != null)
            {
                // Uses the same culture-formatted dates and 'dd-mm-yyyy' mask as ListarBoletos,
                // applied to the order date.
                filtro += string.Format(" AND PCPEDC.DATA BETWEEN  to_date('{0}', 'dd-mm-yyyy') AND to_date('{1}', 'dd-mm-yyyy') ",
                    Convert.ToDateTime(DataInicial.ToString()).Date.ToShortDateString(), Convert.ToDateTime(DataFinal.ToString()).Date.ToShortDateString());
            }

            var lista = Integradora.QuareTra.Retornos.ListaPedido.Listar(filtro);

            return lista;
        }

        /// <summary>
        /// Lista do plano de pagto
        /// </summary>
        /// <param name="CNPJFilial">Opcional informar</param>
        /// <param name="listaCNPJCPF">Opcional informar</param>
        /// <param name="CondicaoVenda">Opcional informar</param>
        /// <returns>Lista plano de pagamento</returns>
        public List<PlanoPagamento> ListarPlanoPagamentos(string CNPJFilial, List<string> listaCNPJCPF, string CondicaoVenda)
        {
            string filtro = "1=1";

            // Medicine mode treats every argument as optional. Distribution mode below refuses to
            // list without a client CNPJ.
            if (GetUsaMedicamento())
            {
                if (!string.IsNullOrEmpty(CNPJFilial))
                {
                    CNPJFilial = Numbers.OnlyNumbers(CNPJFilial);
                    // REGEXP_REPLACE strips every non-digit from the stored branch CNPJ, so a
                    // stored value written as 12.345/6 compares as 123456 against the reduced
                    // argument.
                    filtro += string.Format(" AND REGEXP_REPLACE(A.CNPJ_FILIAL, '[^0-9]', '') = '{0}'", CNPJFilial);
                }

                if (listaCNPJCPF.Count() > 0)
                {
                    string strListaCNPJ = JuntarNumerosEntreAspas(listaCNPJCPF);
                    if (!string.IsNullOrEmpty(strListaCNPJ) && strListaCNPJ != "''")
                        filtro += " AND A.CNPJ_CPF IN (" + strListaCNPJ + ")";
                }

                if (!string.IsNullOrEmpty(CondicaoVenda))
                {
                    // The sale condition is compared as a quoted, escaped string.
                    filtro += string.Format(" AND A.CODCONDICAOVENDA = '{0}'", EscaparAspas(CondicaoVenda));
                }
            }
            else
            {
                // Distribution mode needs a first entry that is not the empty string. An empty
                // list or a leading "" returns an empty list without querying. A null first entry
                // passes this test, because null is not equal to "".
                if (listaCNPJCPF.Count() > 0 && listaCNPJCPF[0] != "")
                {
                    string strListaCNPJ = JuntarNumerosEntreAspas(listaCNPJCPF);
                    if (!string.IsNullOrEmpty(strListaCNPJ) && strListaCNPJ != "''")
                        filtro += " AND A.CNPJ_CPF IN (" + strListaCNPJ + ")";
                }
                else
                {
                    List<PlanoPagamento> retorno = new List<PlanoPagamento>();
                    return retorno;
                }
            }

            // GetUsaMedicamento is evaluated again here, so Listar receives the flag as it stands
            // at this moment.
            var lista = PlanoPagamento.Listar(filtro, GetUsaMedicamento());
            return lista;
        }

        /// <summary>
        /// Lista de produtos
        /// </summary>
        /// <param name="listaCodigoBarra">Opcional informar</param>
        /// <returns>Lista de produtos</returns>
        public List<Produto> ListarProduto(List<string> listaCodigoBarra, bool ApenasModificados)
        {
            // Same shape as ListarCliente: an optional barcode list plus the previous-midnight
            // cutoff when ApenasModificados is set.
            string filtro = "1=1";

            if (listaCodigoBarra.Count() > 0)
            {
                string strListaCodBarra = JuntarNumerosEntreAspas(listaCodigoBarra);
                if (!string.IsNullOrEmpty(strListaCodBarra) && strListaCodBarra != "''")
                    filtro += " AND CODBARRAEAN IN (" + strListaCodBarra + ")";
            }

            if (ApenasModificados)
            {
                filtro += " AND A.DTULTIMAMODIFICACAO >= TRUNC(SYSDATE)-1";
            }

            var lista = Produto.Listar(filtro);

            return lista;
        }

        /// <summary>
        /// Lista de promoções
        /// </summary>
        /// <param name="CNPJFilial">Opcional informar</param>
        /// <param name="CNPJCliente">Opcional informar</param>
        /// <param name="CondicaoVenda">Opcional informar</param>
        /// <returns>Lista de promoção</returns>
        public List<Promocao> ListarPromocao(string CNPJFilial, string CNPJCliente, string CondicaoVenda)
        {
            string filtro = "1=1";

            // The two modes compare against different columns. Medicine mode strips the joined
            // PCFILIAL.CGC and PCCLIENT.CGCENT to digits in SQL, while distribution mode compares
            // the reduced arguments directly with A.CNPJ_FILIAL and A.CNPJ_CPF.
            if (GetUsaMedicamento())
            {
                if (!string.IsNullOrEmpty(CNPJFilial))
                {
                    CNPJFilial = Numbers.OnlyNumbers(CNPJFilial);
                    filtro += string.Format(" AND REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') = '{0}'", CNPJFilial);
                }

                if (!string.IsNullOrEmpty(CNPJCliente))
                {
                    CNPJCliente = Numbers.OnlyNumbers(CNPJCliente);
                    filtro += string.Format(" AND REGEXP_REPLACE(PCCLIENT.CGCENT, '[^0-9]', '') = '{0}'", CNPJCliente);
                }
                if (!string.IsNullOrEmpty(CondicaoVenda))
                {
                    filtro += string.Format(" AND A.CODCONDICAOVENDA = '{0}'", EscaparAspas(CondicaoVenda));
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(CNPJFilial))
                {
                    CNPJFilial = Numbers.OnlyNumbers(CNPJFilial);
                    // Here the stored column is not stripped, so only rows whose CNPJ_FILIAL
                    // already holds the same digit text match. The client filter below works the
                    // same way.
                    filtro += string.Format(" AND A.CNPJ_FILIAL = '{0}'", CNPJFilial);
                }

                if (!string.IsNullOrEmpty(CNPJCliente))
                {
                    CNPJCliente = Numbers.OnlyNumbers(CNPJCliente);
                    filtro += string.Format(" AND A.CNPJ_CPF = '{0}'", CNPJCliente);
                }

                if (!string.IsNullOrEmpty(CondicaoVenda))
                {
                    filtro += string.Format(" AND A.CODCONDICAOVENDA = '{0}'", EscaparAspas(CondicaoVenda));
                }
            }
            // The mode flag is read again and passed on, so Promocao.Listar chooses the query that
            // matches the columns used above.
            var lista = Promocao.Listar(filtro, GetUsaMedicamento());

            return lista;
        }

        /// <summary>
        /// Lista de tabela de preço
        /// </summary>
        /// <param name="CNPJFilial">Opcional informar</param>
        /// <param name="CNPJCliente">Opcional informar</param>
        /// <param name="listaCodigoBarra">Opcional informar</param>
        /// <returns>Lista de tabela de preço</returns>
        public List<TabelaPreco> ListarTabelaPreco(string CNPJFilial, string CNPJCliente, int CodPlanoPagamento, List<string> listaCodigoBarra)
        {
            string filtro = "1=1";

            if (listaCodigoBarra.Count() > 0)
            {
                string strListaCodBarra = JuntarNumerosEntreAspas(listaCodigoBarra);
                if (!string.IsNullOrEmpty(strListaCodBarra) && strListaCodBarra != "''")
                    filtro += " AND A.CODBARRAEAN IN (" + strListaCodBarra + ")";
            }

            // A plan code of zero or less adds no plan condition. A positive code goes into the
            // SQL as an unquoted number, for example " AND A.CODPLANOPAGAMENTO = 7".
            if (CodPlanoPagamento > 0)
            {
                filtro += string.Format(" AND A.CODPLANOPAGAMENTO = {0}", CodPlanoPagamento);
            }

            if (GetUsaMedicamento())
            {
                // In medicine mode, branch and client are each optional and are compared as
                // reduced digits against the unstripped columns.
                if (!string.IsNullOrEmpty(CNPJFilial))
                {
                    CNPJFilial = Numbers.OnlyNumbers(CNPJFilial);
                    filtro += string.Format(" AND A.CNPJ_FILIAL = '{0}'", CNPJFilial);
                }

                if (!string.IsNullOrEmpty(CNPJCliente))
                {
                    CNPJCliente = Numbers.OnlyNumbers(CNPJCliente);
                    filtro += string.Format(" AND A.CNPJ_CPF = '{0}'", CNPJCliente);
                }
            }
            else
            {
                // Distribution mode lists only when both CNPJs are given. If either one is
                // missing, it returns an empty list without a query, even when barcodes or a plan
                // code were supplied.
                if (!string.IsNullOrEmpty(CNPJFilial) && !string.IsNullOrEmpty(CNPJCliente))
                {
                    CNPJFilial = Numbers.OnlyNumbers(CNPJFilial);
                    filtro += string.Format(" AND A.CNPJ_FILIAL = '{0}'", CNPJFilial);

                    CNPJCliente = Numbers.OnlyNumbers(CNPJCliente);
                    filtro += string.Format(" AND A.CNPJ_CPF = '{0}'", CNPJCliente);
                }
                else
                {
                    List<TabelaPreco> retorno = new List<TabelaPreco>();
                    return retorno;
                }
            }
            var lista = TabelaPreco.Listar(filtro, GetUsaMedicamento());

            return lista;
        }

        /// <summary>
        /// Lista de tributação
        /// </summary>
        /// <param name="CNPJFilial">Opcional informar</param>
        /// <param name="Estado">Opcional informar</param>
        /// <param name="listaCodigoBarra">Opcional informar</param>
        /// <returns>Lista de tributação</returns>
        public List<Tributacao> ListarTributacao(string CNPJFilial, string Estado, List<string> listaCodigoBarra)
        {
            string filtro = "1=1";

            // Barcode, branch and state filters are independent and combine with AND.
            if (listaCodigoBarra.Count() > 0)
            {
                string strListaCodBarra = JuntarNumerosEntreAspas(listaCodigoBarra);
                if (!string.IsNullOrEmpty(strListaCodBarra) && strListaCodBarra != "''")
                    filtro += " AND A.CODBARRAEAN IN (" + strListaCodBarra + ")";
            }

            if (!string.IsNullOrEmpty(CNPJFilial))
            {
                // The reduced branch CNPJ is compared with A.CNPJ_FILIAL as stored.
                CNPJFilial = Numbers.OnlyNumbers(CNPJFilial);
                filtro += string.Format(" AND A.CNPJ_FILIAL = '{0}'", CNPJFilial);
            }

            if (!string.IsNullOrEmpty(Estado))
            {
                // The state is only escaped, not normalised, so its case and spelling must match
                // UF_REGION's stored text exactly.
                filtro += string.Format(" AND A.UF_REGIAO = '{0}'", EscaparAspas(Estado));
            }

            var lista = Tributacao.Listar(filtro);

            return lista;
        }

        /// <summary>
        /// Lista de notas fiscais
        /// </summary>
        /// <param name="DataInicial">Opcional informar</param>
        /// <param name="DataFinal">Opcional informar</param>
        /// <param name="listaPedido">Opcional informar</param>
        /// <returns>Lista das notas fiscais</returns>
        public List<DocumentoXML> ListarXML(DateTime? DataInicial, DateTime? DataFinal, List<string> listaPedido)
        {
            string filtro = "1=1";

            // Filters by order number through PCPEDC even though the rows are invoices. The
            // caller's list is quoted in place.
            if (listaPedido.Count() > 0)
            {
                AplicarAspas(listaPedido);
                string strListaPedidos = string.Join(",", listaPedido.ToArray());
                if (!string.IsNullOrEmpty(strListaPedidos) && strListaPedidos != "''")
                    filtro += " AND PCPEDC.NUMPEDCLI IN (" + strListaPedidos + ")";
            }

            if (DataInicial != null && DataFinal != null)
            {
                // The date range applies to the invoice exit date PCNFSAID.DTSAIDA, using the same
                // culture-to-'dd-mm-yyyy' conversion as the other date filters.
                filtro += string.Format(" AND PCNFSAID.DTSAIDA BETWEEN  to_date('{0}', 'dd-mm-yyyy') AND to_date('{1}', 'dd-mm-yyyy') ",
                    Convert.ToDateTime(DataInicial.ToString()).Date.ToShortDateString(), Convert.ToDateTime(DataFinal.ToString()).Date.ToShortDateString());
            }

            var lista = DocumentoXML.Listar(filtro);

            return lista;
        }

        /// <summary>
        /// Gera log de execução
        /// </summary>
        /// <param name="metodo">Nome do metodo</param>
        /// <param name="mensagem">Mensagem do log</param>
        /// <param name="exception">Exceção do erro</param>
        public void GerarLog(string metodo, string mensagem, Exception exception = null)
        {
            // Forwards to Logs.GerarLog with this class's full name as the source.
            // GerarMensagemErro below writes through a different logger.
            Logs.GerarLog("Integradora.WebService.QuareTra", metodo, mensagem, exception);
        }

        /// <summary>
        /// Inserir pedido de venda
        /// </summary>
        /// <param name="pedido">Objeto do pedido de venda</param>
        /// <returns>Retorna true caso o pedido seja inserido com sucesso</returns>
        public RetornoProcessamento InserirPedido(global::Integradora.QuareTra.Retornos.Pedido pedido)
        {
            // Fixed sale-condition code, used only for Codcondicaovenda of the distribution
            // header. The medicine header sets its own literal 1.
            int codigoDistPedido = 1;

            RetornoProcessamento retorno = new RetornoProcessamento();
            RetornoProcessamento verificaCab = ValidarCabecalhoPedido(pedido, true);
            // The new object is replaced at once, so from here retorno is the validation result
            // itself. On the success path it starts with Sucesso true, and every later step
            // updates Sucesso and Mensagem on that same object.
            retorno = verificaCab;

            // When validation fails, its result passes untouched to the final return, and nothing
            // is looked up or written.
            if (verificaCab.Sucesso)
            {
                // Only active clients (DTEXCLUSAO null) count. Both the stored CGCENT and the
                // incoming CNPJ/CPF are reduced to digits, so either may carry punctuation.
                PCClient cliente =
                     PCClient.Listar("DTEXCLUSAO IS NULL AND REGEXP_REPLACE(CGCENT, '[^0-9]','') = '" + Numbers.OnlyNumbers(pedido.Cliente.CNPJ_CPF) + "'")
                     .FirstOrDefault();

                // No active client means the order stops before any staging row is written.
                if (cliente == null)
                {
                    retorno.Mensagem = "Cliente não cadastrado para o CNPJ/CPF: " + pedido.Cliente.CNPJ_CPF;
                    retorno.Sucesso = false;

                    GerarLog("InserirPedido", retorno.Mensagem);
                    return retorno;
                }

                // The mode selects two staging schemes. Medicine mode writes
                // PCPedcoperlog/PCPedioperlog rows keyed by NUMPEDVAN and runs
                // PRC_MED_IMP_EXP_PEDOPERLOG. Distribution mode writes PCPedctemp/PCPeditemp rows
                // keyed by branch, NUMPEDCLI and integration code, and runs
                // importarvendas.importarpedido.
                if (GetUsaMedicamento())
                {
                    // Numpedcli and Numpedvan both carry the incoming order number as text.
                    // Dtinclusao is taken once here and copied to every item, so header and items
                    // share one timestamp and one integration code.
                    PCPedcoperlog cabecalho = new PCPedcoperlog
                    {
                        Cgccli = cliente.Cgcent,
                        Codusur = Settings.CodigoRCA(),
                        Codprazo = pedido.Codplanopagamento.ToString(),
                        Codcondicaovenda = 1,
                        Tipoprazo = pedido.CodCobranca,
                        Cgcfilial = pedido.CNPJFilial,
                        Condvenda = 1,
                        Status = "NP",
                        Dtinclusao = DateTime.Now,
                        Integradora = Settings.CodigoIntegradoraQuareTra(),
                        Numpedcli = pedido.Numpedido.ToString(),
                        Numpedvan = pedido.Numpedido.ToString(),
                        Origempedido = "W",
                        Precocomst = "S"
                    };

                    // When the configured RCA code is zero or less, the client's Codusur1 is used
                    // instead.
                    if (cabecalho.Codusur <= 0)
                    {
                        cabecalho.Codusur = Convert.ToDecimal(cliente.Codusur1);
                    }

                    // Items are gathered in memory first. Nothing is written until every product
                    // has resolved, so an unknown product ends the call with no rows staged.
                    List<PCPedioperlog> itens = new List<PCPedioperlog>();

                    foreach (var item in pedido.Itens)
                    {
                        // Items with neither a Codproduto nor a Codauxiliar are dropped here. An
                        // item with only a Codauxiliar is looked up by its barcode below.
                        if (item.Codproduto > 0 || item.Codauxiliar > 0)
                        {
                            // Lines are merged by product: an incoming item whose Codproduto
                            // equals the Codintegracao of a line already built only adds to that
                            // line's quantity. For example, items (Codproduto 10, Qt 2) and
                            // (Codproduto 10, Qt 3) give one line with Qt 5, and the second item's
                            // price and discount are not used.
                            PCPedioperlog itemPedido = itens.Find(l => l.Codintegracao == item.Codproduto);

                            if (itemPedido == null)
                            {
                                PCProdut produto = null;
                                // The product is looked up by Codproduto first. If that finds
                                // nothing, or throws (the exception is only logged), the lookup
                                // below tries Codauxiliar.
                                if (item.Codproduto > 0)
                                {
                                    try
                                    {
                                        produto =
                                            PCProdut.Listar("CODPROD = " + item.Codproduto.ToString())
                                           .FirstOrDefault();
                                    }
                                    catch (Exception ex)
                                    {
                                        GerarLog("InserirPedido", string.Empty, ex);
                                    }
                                }

                                if (produto == null && item.Codauxiliar > 0)
                                {
                                    try
                                    {
                                        produto =
                                            PCProdut.Listar("CODAUXILIAR = " + item.Codauxiliar.ToString())
                                           .FirstOrDefault();

                                    }

                                    catch (Exception ex)
                                    {
                                        GerarLog("InserirPedido", string.Empty, ex);
                                    }
                                }

                                // Numseq counts lines in order of first appearance, starting at 1.
                                // Merged items add no line, so the sequence has no gaps.
                                if (produto != null)
                                {
                                    itemPedido = new PCPedioperlog()
                                    {
                                        Qt = item.Quantidade,
                                        Dtinclusao = cabecalho.Dtinclusao,
                                        Integradora = cabecalho.Integradora,
                                        Numpedvan = cabecalho.Numpedvan,
                                        Numseq = itens.Count() + 1,
                                        Cgccli = cabecalho.Cgccli,
                                        Codintegracao = produto.Codprod,
                                        Codpromocaomed = item.Codpromocao,
                                        Percdesc = item.Percentualdesconto,
                                        Preco = item.Precovenda,
                                        St = 0
                                    };
                                    itens.Add(itemPedido);
                                }
                                else
                                {
                                    // The message names both codes as received. Returning here
                                    // happens before the transaction exists, so nothing has been
                                    // written.
                                    retorno.Mensagem = string.Format("Produto não encontrado para o código de barra: {0} ou código do produto: {1}",
                                        item.Codauxiliar.ToString(), item.Codproduto.ToString());
                                    retorno.Sucesso = false;

                                    GerarLog("InserirPedido", retorno.Mensagem);

                                    return retorno;
                                }
                            }
                            else
                            {
                                itemPedido.Qt = itemPedido.Qt + item.Quantidade;
                            }
                        }
                    }

                    // If every item lacked both codes, this sets Sucesso to false without
                    // returning. The transaction block then skips every write and commits nothing,
                    // and the import step after it is skipped.
                    if (itens.Count() == 0)
                    {
                        retorno.Mensagem = "Nenhum item informado para pedido!";
                        retorno.Sucesso = false;

                        GerarLog("InserirPedido", retorno.Mensagem);
                    }

                    // The transaction is made ambient, so the writes below enlist in it. An early
                    // return inside this block disposes it without committing it, and
                    // System.Transactions then rolls it back.
                    using (CommittableTransaction com = new CommittableTransaction())
                    {
                        Transaction.Current = com;
                        try
                        {
                            if (retorno.Sucesso)
                            {
                                // The header is written before its items. A false from Gravar
                                // stops before any item is written.
                                retorno.Sucesso = cabecalho.Gravar();

                                if (retorno.Sucesso)
                                {
                                    foreach (var item in itens)
                                    {
                                        retorno.Sucesso = item.Gravar();
                                        if (!retorno.Sucesso)
                                        {
                                            retorno.Mensagem = "Erro ao gravar item do pedido!";
                                            return retorno;
                                        }
                                    }
                                }
                                else
                                {
                                    retorno.Mensagem = "Erro ao gravar cabeçalho do pedido!";
                                    return retorno;
                                }
                            }

                            // Also reached when Sucesso was already false, in which case the
                            // transaction holds no writes.
                            com.Commit();
                        }
                        catch (Exception ex)
                        {
                            // An exception rolls back, fails the call and puts the full exception
                            // text in the message.
                            com.Rollback();
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Erro ao gravar o pedido: " + ex.ToString();
                            GerarLog("InserirPedido", retorno.Mensagem);
                        }
                        finally
                        {
                            // Clearing the ambient transaction keeps later database work on this
                            // thread, including the import step, out of the disposed transaction.
                            Transaction.Current = null;
                        }
                    }

                    // The import runs only after the staged rows are committed, so the procedure
                    // is called on rows already stored.
                    if (retorno.Sucesso)
                    {
                        // Passes the client's CGCENT as stored (not reduced to digits), the
                        // integration code and the order number used as NUMPEDVAN.
                        retorno.Sucesso = ExecutarIntegradora(cliente.Cgcent, cabecalho.Integradora, cabecalho.Numpedvan);

                        if (!retorno.Sucesso)
                        {
                            retorno.Mensagem = "Erro ao executar integradora";
                            GerarLog("InserirPedido", retorno.Mensagem);
                        }
                        else
                        {
                            // A PCPEDC row with this NUMPEDCLI means the import created the order,
                            // and its seller code and ERP order number are returned to the caller.
                            var pedidoGalvovio =
                                    ListaPedido.Listar(string.Format("PCPEDC.NUMPEDCLI = '{0}'", cabecalho.Numpedcli)).FirstOrDefault();
                            if (pedidoGalvovio != null)
                            {
                                retorno.CodigoRCA = pedidoGalvovio.Codvendedor.ToString();
                                retorno.NumeroPedido = pedidoGalvovio.Numpedido;
                                retorno.Mensagem = "Pedido gerado com sucesso";
                                GerarLog("InserirPedido", retorno.Mensagem);
                            }
                            else
                            {
                                // When no ERP order is found, the staged header's Observacao
                                // becomes the message, the codes are emptied, and Sucesso stays
                                // true. If that row is missing as well, Mensagem keeps its earlier
                                // value.
                                var log = PCPedcoperlog.Listar(string.Format("NUMPEDVAN = '{0}'", cabecalho.Numpedvan)).FirstOrDefault();
                                if (log != null)
                                {
                                    retorno.CodigoRCA = "";
                                    retorno.NumeroPedido = "";
                                    retorno.Mensagem = log.Observacao;
                                    GerarLog("InserirPedido", retorno.Mensagem);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Keeps only the digits of the branch CNPJ. The value is then compared to the
                    // digits of CGC as text.
                    string cnpj = new string(pedido.CNPJFilial.Where(Char.IsDigit).ToArray());

                    // The branch must exist. Its Codigo becomes the header's Codfilial and is part
                    // of the duplicate key checked inside the transaction.
                    PCFilial filial = PCFilial.Listar("REGEXP_REPLACE(CGC, '[^0-9]','') = '" + cnpj + "'").FirstOrDefault();
                    if (filial == null)
                    {
                        retorno.Mensagem = "Filial não encontrada!";
                        retorno.Sucesso = false;

                        GerarLog("InserirPedido", retorno.Mensagem);
                        return retorno;
                    }

                    // Numped, Numpedcli and Numpedweb all carry the incoming order number, and
                    // Importado starts as "N". Data, Dtinclusao, Integradora, Tipointegracao and
                    // Codcli are copied to each item below.
                    PCPedctemp cabecalho = new PCPedctemp
                    {
                        OID = string.Empty,
                        Dtinclusao = DateTime.Now,
                        Codfilial = filial.Codigo,
                        Numped = pedido.Numpedido,
                        Numpedcli = pedido.Numpedido.ToString(),
                        Numpedweb = pedido.Numpedido,
                        Codcli = cliente.Codcli,
                        Importado = "N",
                        Condvenda = 1,
                        Codcondicaovenda = codigoDistPedido,
                        Fretedespacho = cliente.Fretedespacho,
                        Vlfrete = pedido.Valorfrete,
                        Codcob = pedido.CodCobranca,
                        Codplpag = pedido.Codplanopagamento,
                        Data = pedido.Dtemissao,
                        Codusur = Settings.CodigoRCA(),
                        Tipointegracao = "C",
                        Origemped = "C",
                        Integradora = Settings.CodigoIntegradoraQuareTraDistribuicao(),
                        Dtentrega = pedido.Dtentrega
                    };

                    // Same fallback as in medicine mode: a non-positive configured RCA gives way
                    // to the client's Codusur1.
                    if (cabecalho.Codusur <= 0)
                    {
                        cabecalho.Codusur = Convert.ToDecimal(cliente.Codusur1);
                    }

                    // logItens gathers per-item notes, from failed lookups and from each staged
                    // item's _Notificar callback. It is appended to the reply at the end of this
                    // branch on every path except the early returns.
                    List<string> logItens = new List<string>();
                    List<PCPeditemp> itens = new List<PCPeditemp>();

                    foreach (var item in pedido.Itens)
                    {
                        // Items with neither code are dropped, as in medicine mode.
                        if (item.Codproduto > 0 || item.Codauxiliar > 0)
                        {
                            // Merge rule as in medicine mode, matched here on Codprod. Two items
                            // with Codproduto 10 and quantities 2 and 3 become one PCPeditemp with
                            // Qt 5.
                            PCPeditemp itemPedido = itens.Find(l => l.Codprod == item.Codproduto);

                            if (itemPedido == null)
                            {
                                PCProdut produto = null;
                                if (item.Codproduto > 0)
                                {
                                    try
                                    {
                                        produto =
                                            PCProdut.Listar("CODPROD = " + item.Codproduto.ToString())
                                           .FirstOrDefault();
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed lookup is noted for both the reply and the log,
                                        // and the Codauxiliar search still gets its turn.
                                        logItens.Add(string.Format("Item com código:{0} não importado por: {1} \n \r", item.Codproduto, ex.Message));
                                        GerarLog("InserirPedido", string.Format("Item com código: {0} não importado.", item.Codproduto), ex);
                                    }
                                }

                                if (produto == null && item.Codauxiliar > 0)
                                {
                                    try
                                    {
                                        produto =
                                            PCProdut.Listar("CODAUXILIAR = " + item.Codauxiliar.ToString())
                                           .FirstOrDefault();

                                    }

                                    catch (Exception ex)
                                    {
                                        logItens.Add(string.Format("Item com código aux:{0} não importado por: {1} \n \r", item.Codauxiliar, ex.Message));
                                        GerarLog("InserirPedido", string.Format("Item com código aux: {0} não importado.", item.Codauxiliar), ex);
                                    }
                                }

                                if (produto != null)
                                {
                                    // Codauxiliar and Codprod come from the product found, not
                                    // from the request, so an item given only by barcode still
                                    // gets its product code.
                                    itemPedido = new PCPeditemp()
                                    {
                                        Qt = item.Quantidade,
                                        Pvenda = item.Precovenda,
                                        Ptabela = item.Precotabela,
                                        Codauxiliar = produto.Codauxiliar,
                                        Codprod = produto.Codprod,
                                        Numpedcli = cabecalho.Numpedcli,
                                        Numpedweb = cabecalho.Numpedweb,
                                        Data = cabecalho.Data,
                                        Dtinclusao = cabecalho.Dtinclusao,
                                        Integradora = cabecalho.Integradora,
                                        Tipointegracao = cabecalho.Tipointegracao,
                                        Codcli = cabecalho.Codcli,
                                        Perdesc = item.Percentualdesconto,
                                        Numseq = itens.Count() + 1
                                    };
                                    // Whatever the item passes to _Notificar is added to logItens
                                    // and therefore ends up in the reply.
                                    itemPedido._Notificar = delegate (string s) { logItens.Add(s); };
                                    itens.Add(itemPedido);
                                }
                                else
                                {
                                    retorno.Mensagem = string.Format("Produto não encontrado para o código de barra: {0} ou código do produto: {1}",
                                        item.Codauxiliar.ToString(), item.Codproduto.ToString());
                                    retorno.Sucesso = false;

                                    GerarLog("InserirPedido", retorno.Mensagem);

                                    return retorno;
                                }
                            }
                            else
                            {
                                itemPedido.Qt = itemPedido.Qt + item.Quantidade;
                            }
                        }
                    }

                    // Same handling as in medicine mode: with no line built, Sucesso turns false,
                    // the writes and the import are skipped, and the collected notes are still
                    // appended.
                    if (itens.Count() == 0)
                    {
                        retorno.Mensagem = "Nenhum item informado para pedido!";
                        retorno.Sucesso = false;

                        GerarLog("InserirPedido", retorno.Mensagem);
                    }

                    // The transaction is made ambient, so the writes below enlist in it. An early
                    // return inside this block disposes it without committing it, and
                    // System.Transactions then rolls it back.
                    using (CommittableTransaction com = new CommittableTransaction())
                    {
                        Transaction.Current = com;
                        try
                        {
                            if (retorno.Sucesso)
                            {
                                // The key is built with AppendLine, so each condition sits on its
                                // own line. With Codfilial 1, Numpedcli 123 and Integradora 5, the
                                // first check runs CODFILIAL = 1, AND NUMPEDCLI  = 123, AND
                                // INTEGRADORA  = 5 and AND IMPORTADO = 'S' on separate lines, with
                                // NUMPEDCLI unquoted.
                                StringBuilder filtro = new StringBuilder();
                                filtro.AppendLine("CODFILIAL = " + cabecalho.Codfilial);
                                filtro.AppendLine("AND NUMPEDCLI  = " + cabecalho.Numpedcli);
                                filtro.AppendLine(string.Format("AND INTEGRADORA  = {0}", cabecalho.Integradora));

                                // A copy the ERP has already imported blocks the order. The early
                                // return disposes the transaction without committing it.
                                if (PCPedctemp.Existe(filtro.ToString() + "AND IMPORTADO = 'S' "))
                                {
                                    retorno.Sucesso = false;
                                    retorno.Mensagem = "Pedido já existe no ERP!";
                                    GerarLog("InserirPedido", retorno.Mensagem);
                                    return retorno;
                                }

                                // A copy that is staged but not yet imported is replaced: its
                                // header goes through Excluir, its items through the DELETE below,
                                // and then the new rows are written.
                                if (PCPedctemp.Existe(filtro.ToString() + "AND IMPORTADO = 'N' "))
                                {
                                    if (!cabecalho.Excluir())
                                    {
                                        retorno.Sucesso = false;
                                        retorno.Mensagem = "Erro ao excluir pedido!";
                                        GerarLog("InserirPedido", retorno.Mensagem);
                                        return retorno;
                                    }

                                    // Its staged items go too, or the import would add them to
                                    // the new copy (it takes every item of the NUMPEDWEB).
                                    using (OracleConnection conn = new Oracle(BancoDados.OracleObjeto.GetStringConnection()).GetConnection())
                                    using (OracleCommand command = conn.CreateCommand())
                                    {
                                        command.CommandText = "DELETE FROM PCPEDITEMP WHERE NUMPEDWEB = :numpedweb AND INTEGRADORA = :integradora";
                                        command.Parameters.Add("numpedweb", OracleType.Number).Value = cabecalho.Numpedweb;
                                        command.Parameters.Add("integradora", OracleType.Number).Value = cabecalho.Integradora;
                                        conn.Open();
                                        command.ExecuteNonQuery();
                                    }
                                }

                                // The header is written before its items. On any false the method
                                // returns, and the transaction is disposed uncommitted.
                                retorno.Sucesso = cabecalho.Gravar();

                                if (retorno.Sucesso)
                                {
                                    foreach (var item in itens)
                                    {
                                        retorno.Sucesso = item.Gravar();
                                        if (!retorno.Sucesso)
                                        {
                                            retorno.Mensagem = "Erro ao gravar item do pedido!";
                                            GerarLog("InserirPedido", retorno.Mensagem);
                                            return retorno;
                                        }
                                    }
                                }
                                else
                                {
                                    retorno.Mensagem = "Erro ao gravar cabeçalho do pedido!";
                                    GerarLog("InserirPedido", retorno.Mensagem);
                                    return retorno;
                                }
                            }
                            // Also reached with Sucesso already false when no item was built, and
                            // then no writes are committed.
                            com.Commit();
                        }
                        catch (Exception ex)
                        {
                            // An exception rolls back, fails the call and puts the full exception
                            // text in the message.
                            com.Rollback();
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Erro ao gravar o pedido: " + ex.ToString();
                            GerarLog("InserirPedido", retorno.Mensagem);
                        }
                        finally
                        {
                            // Resetting Transaction.Current keeps the import call below and any
                            // later work on this thread out of this transaction.
                            Transaction.Current = null;
                        }
                    }

                    if (retorno.Sucesso)
                    {
                        // The distribution import receives no order key. Its result is judged only
                        // by whether it threw.
                        retorno.Sucesso = ExecutarIntegradoraDistribuicao();

                        if (!retorno.Sucesso)
                        {
                            retorno.Mensagem = "Erro ao executar integradora";
                            GerarLog("InserirPedido", retorno.Mensagem);
                        }
                        else
                        {
                            //VERIFICACAO DE IMPORTACAO DO PEDIDO
                            var pedidoTemp =
                                  PCPedctemp.Listar("NUMPEDCLI = '" + cabecalho.Numpedcli + "'", null).FirstOrDefault();
                            // After the import, a non-empty Observacao_Pc on the staged header
                            // becomes the message, and no order number is returned even though
                            // Sucesso stays true.
                            if (pedidoTemp != null && !string.IsNullOrEmpty(pedidoTemp.Observacao_Pc))
                            {
                                retorno.CodigoRCA = string.Empty;
                                retorno.NumeroPedido = string.Empty;
                                retorno.Mensagem = pedidoTemp.Observacao_Pc;
                                GerarLog("InserirPedido", retorno.Mensagem);
                            }
                            else
                            {
                                // Otherwise, a PCPEDC row with this NUMPEDCLI supplies the seller
                                // code and ERP order number.
                                var pedidoGalvovio =
                                      ListaPedido.Listar("PCPEDC.NUMPEDCLI = '" + cabecalho.Numpedcli + "'").FirstOrDefault();

                                if (pedidoGalvovio != null)
                                {

                                    retorno.CodigoRCA = pedidoGalvovio.Codvendedor.ToString();
                                    retorno.NumeroPedido = pedidoGalvovio.Numpedido;
                                    retorno.Mensagem = "Pedido gerado com sucesso.";
                                    GerarLog("InserirPedido", retorno.Mensagem);

                                    List<Integradora.QuareTra.Retornos.ItemPedido> itensGalvovio = new List<Integradora.QuareTra.Retornos.ItemPedido>();

                                    // Items are read back by the ERP order number just returned,
                                    // placed unquoted in the filter, and each item's Observacao_pc
                                    // is appended together with its Codauxiliar.
                                    var filtroItens = string.Format(" PCPEDCTEMP.NUMPED = {0} ", retorno.NumeroPedido);

                                    itensGalvovio = Integradora.QuareTra.Retornos.ItemPedido.Listar(filtroItens);

                                    foreach (var item in itensGalvovio)
                                    {
                                        if (!string.IsNullOrEmpty(item.Observacao_pc))
                                        {
                                            retorno.Mensagem += string.Format("\n \r Observação para o item com o código auxiliar {0}: {1}", item.Codauxiliar, item.Observacao_pc);
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // Runs on every path that reaches this point, success or failure, adding each
                    // collected note after a "\n \r" separator.
                    foreach (string log in logItens)
                    {
                        retorno.Mensagem += "\n \r " + log;
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Valida cabeçalho do pedido 
        /// </summary>
        /// <param name="pedido"></param>
        /// <param name="ValidarParcelas"></param>
        /// <returns></returns>
        public RetornoProcessamento ValidarCabecalhoPedido(Pedido pedido, bool ValidarParcelas)
        {
            // Checks run in order and the first failure returns, with Mensagem naming the missing
            // field. A null pedido.Cliente or pedido.Itens throws here instead of producing a
            // failure result.
            RetornoProcessamento retorno = new RetornoProcessamento();

            //VALIDAÇÕES
            if (string.IsNullOrEmpty(pedido.Cliente.CNPJ_CPF))
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CNPJ/CPF do cliente não informado!";
                return retorno;
            }
            else if (string.IsNullOrEmpty(pedido.CNPJFilial))
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CNPJ/CPF da filial não informado!";
                return retorno;
            }
            else if (pedido.Codvendedor <= 0)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Código do vendedor não informado!";
                return retorno;
            }
            else if (pedido.Itens.Count <= 0)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum item inserido!";
                return retorno;
            }

            // The duplicate check depends on the mode. Medicine mode looks for a PCPedcoperlog row
            // with the same NUMPEDVAN, and distribution mode for a PCPedctemp row with the same
            // NUMPED, both compared with the order number in quotes.
            if (GetUsaMedicamento())
            {
                //VALIDAÇÃO SE JÁ EXISTE PEDIDO
                if (PCPedcoperlog.Existe(string.Format("NUMPEDVAN = '{0}'", pedido.Numpedido)))
                {
                    // The order number is written to the log through GerarMensagemErro, while the
                    // caller only receives the generic "Pedido já existe".
                    GerarMensagemErro("ValidarCabecalhoPedido",
                        string.Format("Pedido {0} já foi importado!", pedido.Numpedido));
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Pedido já existe";
                    return retorno;
                }
            }
            else
            {
                //VALIDAÇÃO SE JÁ EXISTE PEDIDO
                if (PCPedctemp.Existe(string.Format("NUMPED = '{0}'", pedido.Numpedido)))
                {
                    GerarMensagemErro("ValidarCabecalhoPedido",
                        string.Format("Pedido {0} já foi importado!", pedido.Numpedido));
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Pedido já existe";
                    return retorno;
                }
            }


            // Sucesso becomes true only after every check has passed. Mensagem is not set on this
            // path.
            retorno.Sucesso = true;
            return retorno;
        }

        #region Procedimeto Galvovio

        /// <summary>
        /// Verificar parametro do galvovio se usa controle de medicamento.. 
        /// </summary>
        /// <returns></returns>
        private bool GetUsaMedicamento()
        {
            // True only when the first parameter row's Utilizacontrolemedicamentos is exactly "S".
            // Any other value, such as "s" or "N", selects distribution mode. With no row,
            // FirstOrDefault gives null and reading the flag throws NullReferenceException.
            return SelectParametro.Listar().FirstOrDefault().Utilizacontrolemedicamentos == "S";
        }

        /// <summary>
        /// Executa a integradora do Galvovio
        /// </summary>
        /// <returns></returns>
        private bool ExecutarIntegradora(string cnpjpcfCliente, decimal Integradora)
        {
            GerarMensagemErro("ExecutarIntegradora", "Executando integradora do Galvovio!");

            bool status = false;

            // This transaction is never assigned to Transaction.Current, so the connection
            // IntegrarPedido opens does not enlist through it. The status is IntegrarPedido's
            // return value, and the catch sees only exceptions that escape it, such as from Commit
            // or logging.
            using (CommittableTransaction transaction = new CommittableTransaction())
            {
                try
                {
                    status = IntegrarPedido(cnpjpcfCliente, Integradora);
                    transaction.Commit();
                    GerarMensagemErro("ExecutarIntegradora", "Concluido a integradora do Galvovio no pedido");
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    status = false;
                    GerarMensagemErro("ExecutarIntegradora", string.Format("Erro: {0}", ex));
                }
            }

            return status;
        }

        /// <summary>
        /// Executa a integradora do Galvovio
        /// </summary>
        /// <returns></returns>
        private bool ExecutarIntegradora(string cnpjpcfCliente, decimal Integradora, string numPedVan)
        {
            // Used by InserirPedido in medicine mode after the staged rows are committed. It
            // differs from the overload above only in passing numPedVan on.
            GerarMensagemErro("ExecutarIntegradora", "Executando integradora do Galvovio!");

            bool status = false;

            // As in the overload above, the transaction is not made ambient. The boolean comes
            // from IntegrarPedido, which catches its own database errors.
            using (CommittableTransaction transaction = new CommittableTransaction())
            {
                try
                {
                    status = IntegrarPedido(cnpjpcfCliente, Integradora, numPedVan);
                    transaction.Commit();
                    GerarMensagemErro("ExecutarIntegradora", "Concluido a integradora do Galvovio no pedido");
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    status = false;
                    GerarMensagemErro("ExecutarIntegradora", string.Format("Erro: {0}", ex));
                }
            }

            return status;
        }

        /// <summary>
        /// Executa a integradora do Galvovio - Distribuição
        /// </summary>
        /// <returns></returns>
        private bool ExecutarIntegradoraDistribuicao()
        {
            // Used by the distribution path of InserirPedido after its commit. Its log lines reuse
            // the "ExecutarIntegradora" method name.
            GerarMensagemErro("ExecutarIntegradora", "Executando integradora do Galvovio!");

            bool status = false;

            // Not set as Transaction.Current, so the procedure call is not enlisted through it.
            // The status is whatever IntegrarPedidoDistribuicao returns.
            using (CommittableTransaction transaction = new CommittableTransaction())
            {
                try
                {
                    status = IntegrarPedidoDistribuicao();
                    transaction.Commit();
                    GerarMensagemErro("ExecutarIntegradora", "Concluido a integradora do Galvovio no pedido");
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    status = false;
                    GerarMensagemErro("ExecutarIntegradora", string.Format("Erro: {0}", ex));
                }
            }

            return status;
        }

        #endregion

        #region Métodos de Acesso a Produção

        /// <summary>
        /// Integrar Pedido
        /// </summary>
        /// <returns></returns>
        private bool IntegrarPedido(string cnpjpcfCliente, decimal Integradora)
        {
            string script;

            try
            {
                script = "";

                Oracle db = new Oracle(BancoDados.OracleObjeto.GetStringConnection());
                OracleConnection conn = db.GetConnection();

                OracleCommand command = conn.CreateCommand();

                // Calls PRC_MED_IMP_EXP_PEDOPERLOG with call type 3, the integration code and the
                // client CGC. Three outputs are declared, but only po_vMsgErros decides the
                // outcome.
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "PRC_MED_IMP_EXP_PEDOPERLOG";

                command.Parameters.Add("pi_nTipoChamada", OracleType.Double).Value = 3;
                command.Parameters.Add("pi_nIntegradora", OracleType.Double).Value = Integradora;
                command.Parameters.Add("pi_vCgcCli", OracleType.VarChar, 200).Value = cnpjpcfCliente;
                command.Parameters.Add("po_nQtdeRegProc", OracleType.Double).Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("po_vOcorreramErros", OracleType.VarChar, 200).Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("po_vMsgErros", OracleType.VarChar, 200).Direction = System.Data.ParameterDirection.Output;

                try
                {
                    conn.Open();
                    command.ExecuteNonQuery();
                    // A null output arrives as DBNull, whose ToString is an empty string, so a
                    // null message counts as success. Any text counts as failure and is logged.
                    script = command.Parameters["po_vMsgErros"].Value.ToString();

                    if (!string.IsNullOrEmpty(script))
                    {
                        GerarMensagemErro("IntegrarPedido", script);
                    }
                }
                catch (Exception e)
                {
                    // A database error is turned into a non-empty script, so the method returns
                    // false instead of throwing.
                    script = string.Format("ERRO - Ao executar procedimento no banco de dados: {0}", e.ToString());
                    GerarMensagemErro("IntegrarPedido", script);
                }

                // Reached after both outcomes, because the inner catch does not rethrow.
                conn.Close(); //fecha a conexão

                // True only when neither the procedure nor the call produced error text.
                return string.IsNullOrEmpty(script);
            }
            catch (Exception e)
            {
                // Failures while creating the connection or building the command end here and
                // return false.
                GerarMensagemErro("IntegrarPedido", string.Format("ERRO - Ao montar script: {0}", e.ToString()));
                return false;
            }
        }

        /// <summary>
        /// Integrar Pedido
        /// </summary>
        /// <returns></returns>
        private bool IntegrarPedido(string cnpjpcfCliente, decimal Integradora, string NumPedVan)
        {
            string script;

            try
            {
                script = "";

                Oracle db = new Oracle(BancoDados.OracleObjeto.GetStringConnection());
                OracleConnection conn = db.GetConnection();

                OracleCommand command = conn.CreateCommand();

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "PRC_MED_IMP_EXP_PEDOPERLOG";

                command.Parameters.Add("pi_nTipoChamada", OracleType.Double).Value = 3;
                command.Parameters.Add("pi_nIntegradora", OracleType.Double).Value = Integradora;
                command.Parameters.Add("pi_vCgcCli", OracleType.VarChar, 200).Value = cnpjpcfCliente;
                command.Parameters.Add("po_nQtdeRegProc", OracleType.Double).Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("po_vOcorreramErros", OracleType.VarChar, 200).Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("po_vMsgErros", OracleType.VarChar, 200).Direction = System.Data.ParameterDirection.Output;
                // Same call as the two-argument overload, plus the order number given to
                // InserirPedido's header as Numpedvan.
                command.Parameters.Add("pi_vNumPedVan", OracleType.VarChar, 200).Value = NumPedVan;

                try
                {
                    conn.Open();
                    command.ExecuteNonQuery();
                    // As in the overload above, DBNull or empty text means success, and any
                    // message means failure.
                    script = command.Parameters["po_vMsgErros"].Value.ToString();

                    if (!string.IsNullOrEmpty(script))
                    {
                        GerarMensagemErro("IntegrarPedido", script);
                    }
                }
                catch (Exception e)
                {
                    script = string.Format("ERRO - Ao executar procedimento no banco de dados: {0}", e.ToString());
                    GerarMensagemErro("IntegrarPedido", script);
                }

                conn.Close(); //fecha a conexão

                return string.IsNullOrEmpty(script);
            }
            catch (Exception e)
            {
                GerarMensagemErro("IntegrarPedido", string.Format("ERRO - Ao montar script: {0}", e.ToString()));
                return false;
            }
        }

        /// <summary>
        /// Integrar Pedido - Distribuição
        /// </summary>
        /// <returns></returns>
        private bool IntegrarPedidoDistribuicao()
        {
            bool status = false;

            try
            {
                BancoDados.Persistencia persistencia = new BancoDados.Persistencia(BancoDados.OracleObjeto.GetStringConnection());

                // Runs importarvendas.importarpedido with two empty strings. status is true
                // whenever no exception escapes, so the procedure's own outcome is not inspected
                // here.
                persistencia.ExecutarProcedure("importarvendas.importarpedido", string.Empty, string.Empty);
                status = true;
            }
            catch (Exception e)
            {
                // The exception is logged under "IntegrarPedido" with a fixed EC-00000 prefix, and
                // the caller only receives false.
                GerarMensagemErro("IntegrarPedido", string.Format("EC-00000: {0}", e.ToString()));
                status = false;
                return status;
            }
            return status;
        }

        #endregion

        /// <summary>
        /// Condição de Venda
        /// </summary>
        /// <param name="listaCNPJCPF"></param>
        /// <returns></returns>
        public List<CondicaoVenda> ListarCondicaoVenda(List<string> listaCNPJCPF)
        {
            string filtro = "1=1";

            if (listaCNPJCPF.Count() > 0)
            {
                // Both sides are digit-only here: the argument through OnlyNumbers and
                // VIEW_OL_CLIENTE.CGCENT through REGEXP_REPLACE in SQL.
                string strListaCNPJ = JuntarNumerosEntreAspas(listaCNPJCPF);
                if (!string.IsNullOrEmpty(strListaCNPJ) && strListaCNPJ != "''")
                    filtro += " AND REGEXP_REPLACE(VIEW_OL_CLIENTE.CGCENT, '[^0-9]','') IN (" + strListaCNPJ + ")";
            }

            var lista = CondicaoVenda.Listar(filtro);
            return lista;
        }

        /// <summary>
        /// Vendedores do Cliente
        /// </summary>
        /// <param name="CNPJFilial"></param>
        /// <param name="CNPJCliente"></param>
        /// <returns></returns>
        public List<VendedoresCliente> ListarVendedoresCliente(string CNPJFilial, string CNPJCliente)
        {
            string filtro = "1=1";

            // The empty list is replaced by whichever listing the mode selects below.
            List<VendedoresCliente> lista = new List<VendedoresCliente>();

            if (!string.IsNullOrEmpty(CNPJFilial))
            {
                CNPJFilial = Numbers.OnlyNumbers(CNPJFilial);
                // Rows with CODFILIAL '99' are kept for any requested branch, alongside the
                // branch's own rows.
                filtro += string.Format(" AND ((A.CNPJ_FILIAL = '{0}') or (A.CODFILIAL = '99'))", CNPJFilial);
            }

            if (!string.IsNullOrEmpty(CNPJCliente))
            {
                CNPJCliente = Numbers.OnlyNumbers(CNPJCliente);
                // The client column is CNPJ in medicine mode and CNPJ_CPF in distribution mode.
                // GetUsaMedicamento is consulted again below to pick the listing.
                filtro += string.Format(" AND A.{0} = '{1}'", GetUsaMedicamento() ? "CNPJ" : "CNPJ_CPF", CNPJCliente);
            }

            if (GetUsaMedicamento())
            {
                lista = VendedoresCliente.Listar(filtro);
            }
            else
            {
                lista = VendedoresCliente.ListarDistribuicao(filtro);
            }

            return lista;
        }

        /// <summary>
        /// Promoções
        /// </summary>
        /// <param name="CNPJFilial"></param>
        /// <param name="CNPJCliente"></param>
        /// <param name="CondicaoVenda"></param>
        /// <param name="listaCodigoBarra"></param>
        /// <returns></returns>
        public List<Integradora.QuareTra.Retornos.PromocaoPorFaixa> ListarPromocaoPorFaixa(string CNPJFilial, string CNPJCliente, int CondicaoVenda, List<string> listaCodigoBarra)
        {
            List<Integradora.QuareTra.Retornos.PromocaoPorFaixa> lista = new List<Integradora.QuareTra.Retornos.PromocaoPorFaixa>();

            string filtro = "1=1";

            // Barcode, branch and client filters apply in both modes. The reduced CNPJs are
            // compared with the columns as stored.
            if (listaCodigoBarra.Count() > 0)
            {
                string strListaCodBarra = JuntarNumerosEntreAspas(listaCodigoBarra);
                if (!string.IsNullOrEmpty(strListaCodBarra) && strListaCodBarra != "''")
                    filtro += " AND A.CODBARRAEAN IN (" + strListaCodBarra + ")";
            }

            if (!string.IsNullOrEmpty(CNPJFilial))
            {
                CNPJFilial = Numbers.OnlyNumbers(CNPJFilial);
                filtro += string.Format(" AND A.CNPJ_FILIAL = '{0}'", CNPJFilial);
            }

            if (!string.IsNullOrEmpty(CNPJCliente))
            {
                CNPJCliente = Numbers.OnlyNumbers(CNPJCliente);
                filtro += string.Format(" AND A.CNPJ_CPF = '{0}'", CNPJCliente);
            }
            // The sale condition is applied only in medicine mode and only when positive, as an
            // unquoted number. Distribution mode ignores CondicaoVenda entirely.
            if (GetUsaMedicamento())
            {
                if (CondicaoVenda > 0)
                {
                    filtro += string.Format(" AND A.CODCONDICAOVENDA = {0}", CondicaoVenda);
                }

                lista = Integradora.QuareTra.Retornos.PromocaoPorFaixa.Listar(filtro);
            }
            else
            {
                lista = Integradora.QuareTra.Retornos.PromocaoPorFaixa.ListarDistribuicao(filtro);
            }



            return lista;
        }

        /// <summary>
        /// Gerar arquivo de log
        /// </summary>
        /// <param name="metodo"></param>
        /// <param name="mensagem"></param>
        private static void GerarMensagemErro(string metodo, string mensagem)
        {
            // Writes through PCEcommercefenrevanlog.GravarLog instead of Logs.GerarLog, with the
            // same source name and no exception argument. The order flow uses both helpers, so its
            // messages are split between the two logs.
            PCEcommercefenrevanlog.GravarLog("Integradora.WebService.QuareTra", metodo, mensagem);
        }



    }

}
