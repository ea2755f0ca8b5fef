/*
 * Checks the QuareTra list operations against one shared data set. Many tests run under both
 * values of the PCCONSUM flag, which Modo sets and Dispose clears after each test. The constructor
 * seeds branches, regions, clients, sellers, payment plans, conditions, prices, discounts,
 * promotions, stock, orders, invoices and bills, but only when branch 81 is missing, so the rows
 * are written once and kept. Lista builds the string lists the operations take. Besides the
 * per-operation checks, the tests cover empty and blank lists, quotes inside values and partial
 * date ranges.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Integradora.Tests
{
    /// <summary>
    /// The QuareTra list operations over branches 81 and 82, clients 8101 and 8102, products 8101
    /// and 8102 and orders 810001 ('81001') and 810002 ("O'81"); 810002 has no medicine order log.
    /// </summary>
    public class QuareTraListasTests : IDisposable
    {
        /// <summary>
        /// The branch and client CNPJs are punctuated here, while the rows for branch 81 and client
        /// 8101 store digits only, so every operation that takes them must compare digits.
        /// </summary>
        private const string Filial = "81.000.000/0001-81", Cliente = "81.101.000/0001-01", Ean = "7898100000011", Ean2 = "7898100000028";
        /// <summary>
        /// Bounds for the date-range test; order 810001 and its invoice fall inside them, and order
        /// 810002 falls outside.
        /// </summary>
        private static readonly DateTime Marco = new DateTime(2026, 3, 1), FimMarco = new DateTime(2026, 3, 31);
        /// <summary>
        /// xUnit builds this class anew for each test, so each test gets its own QuareTra.
        /// </summary>
        private readonly Integradora.WebService.QuareTra quareTra = new Integradora.WebService.QuareTra();

        public QuareTraListasTests()
        {
            // Seeding is skipped when branch 81 already exists, so these rows carry over between
            // tests and runs, and no test may change them.
            if (Banco.Contar("PCFILIAL", "CODIGO = '81'") > 0)
                return;

            // Several expected values come from these rows. Client 8101's credit is 5000, less its
            // two open bills of 95.5 and 20, leaving 4884.5 available. Branch 81 holds 100 of
            // product 8101 less 10 reserved and 5 blocked, which gives 85. Client 8102 has no
            // CODFILIALNF and no CODCOB, and its only condition, 82, has expired. PCDESCONTO has
            // one plain discount row and one row for client 8101 covering quantities 10 to 50.
            // PCPRECOPROM fixes 8.75 for client 8101.
            Banco.Executar(
                "INSERT INTO PCFILIAL (CODIGO, CGC, RAZAOSOCIAL, ENDERECO, BAIRRO, CEP, CIDADE, UF) VALUES ('81', '81000000000181', 'FILIAL 81', 'RUA 81', 'CENTRO', '81000-000', 'CIDADE 81', 'SP')",
                "INSERT INTO PCFILIAL (CODIGO, CGC, RAZAOSOCIAL, UF) VALUES ('82', '82000000000182', 'FILIAL 82', 'RJ')",
                "INSERT INTO PCREGIAO (NUMREGIAO, STATUS, UF) VALUES (81, 'A', 'SP')",
                "INSERT INTO PCREGIAO (NUMREGIAO, STATUS, UF) VALUES (82, 'A', 'RJ')",
                "INSERT INTO PCPRACA (CODPRACA, NUMREGIAO, PRACA) VALUES (81, 81, 'PRACA 81')",
                "INSERT INTO PCDEPTO (CODEPTO, DESCRICAO) VALUES (81, 'DEPTO 81')",
                "INSERT INTO PCSECAO (CODSEC, DESCRICAO) VALUES (81, 'SECAO 81')",
                "INSERT INTO PCFORNEC (CODFORNEC, CGC, ESTADO, FORNECEDOR) VALUES (81, '81.900.000/0001-90', 'MG', 'FABRICANTE 81')",
                "INSERT INTO PCUSUARI (CODUSUR, NOME, CODFILIAL, CPF, EMAIL, TELEFONE1) VALUES (8101, 'VENDEDOR 8101', '81', '811.011.011-01', 'v8101@exemplo.com', '1181018101')",
                "INSERT INTO PCUSUARI (CODUSUR, NOME, CODFILIAL) VALUES (8102, 'VENDEDOR 8102', '82')",
                "INSERT INTO PCCLIENT (CODCLI, CGCENT, CLIENTE, FANTASIA, CODUSUR1, CODUSUR2, CODPRACA, CODCOB, CODFILIALNF, BLOQUEIO, BLOQUEIOSEFAZ, LIMCRED, TIPOFJ, ENDERENT, BAIRROENT, CEPENT, MUNICENT, ESTENT, DTCADASTRO, DTULTALTER) " +
                    "VALUES (8101, '81101000000101', 'CLIENTE 8101', 'FANTASIA 8101', 8101, 8102, 81, '81', '81', 'N', 'N', 5000, 'J', 'RUA 8101', 'BAIRRO 8101', '81101-000', 'CIDADE 8101', 'SP', TO_DATE('01/01/2020', 'DD/MM/YYYY'), SYSDATE)",
                "INSERT INTO PCCLIENT (CODCLI, CGCENT, CLIENTE, CODUSUR1, CODPRACA, BLOQUEIO, BLOQUEIOSEFAZ, DTCADASTRO, DTULTALTER) " +
                    "VALUES (8102, '811.020.000-02', 'CLIENTE 8102', 8101, 81, 'N', 'N', TO_DATE('01/01/2020', 'DD/MM/YYYY'), TO_DATE('01/01/2020', 'DD/MM/YYYY'))",
                "INSERT INTO PCCOB (CODCOB, NIVELVENDA, PRAZOMAXIMOVENDA) VALUES ('81', 1, 60)",
                "INSERT INTO PCCOBPLPAG (CODCOB, CODPLPAG) VALUES ('81', 8101)",
                "INSERT INTO PCPLPAG (CODPLPAG, DESCRICAO, NUMDIAS, NUMPARCELAS, NUMPR, TIPOPRAZO, STATUS, VLMINPEDIDO) VALUES (8101, 'PLANO 8101', 30, 2, 2, 'N', 'A', 150)",
                "INSERT INTO PCPLPAG (CODPLPAG, DESCRICAO, NUMDIAS, NUMPARCELAS, STATUS) VALUES (8102, 'PLANO 8102', 90, 3, 'A')",
                "INSERT INTO PCPLPAGCLI (CODCLI, CODCONDICAOVENDA, CODPLPAG) VALUES (8101, 81, 8101)",
                "INSERT INTO PCPLPAGCLI (CODCLI, CODCONDICAOVENDA, CODPLPAG) VALUES (8102, 82, 8101)",
                "INSERT INTO PCCONDICAOVENDA (CODCONDICAOVENDA, DESCRICAO, DTVALIDINICIAL, DTVALIDFINAL) VALUES (81, 'CONDICAO 81', TO_DATE('01/01/2020', 'DD/MM/YYYY'), TO_DATE('31/12/2099', 'DD/MM/YYYY'))",
                "INSERT INTO PCCONDICAOVENDA (CODCONDICAOVENDA, DESCRICAO, DTVALIDINICIAL, DTVALIDFINAL) VALUES (82, 'CONDICAO 82', TO_DATE('01/01/2020', 'DD/MM/YYYY'), TO_DATE('31/12/2021', 'DD/MM/YYYY'))",
                "INSERT INTO PCPRODUT (CODPROD, CODAUXILIAR, CODEPTO, CODSEC, CODFORNEC, CODFAB, DESCRICAO, UNIDADE, EMBALAGEM, QTUNIT, DTCADASTRO, DTULTALTER) VALUES (8101, 7898100000011, 81, 81, 81, 'FAB8101', 'PRODUTO 8101', 'UN', 'CX C/ 10', 1, TO_DATE('01/01/2020', 'DD/MM/YYYY'), SYSDATE)",
                "INSERT INTO PCPRODUT (CODPROD, CODAUXILIAR, CODEPTO, CODSEC, CODFORNEC, DESCRICAO, DTCADASTRO, DTULTALTER) VALUES (8102, 7898100000028, 81, 81, 81, 'PRODUTO 8102', TO_DATE('01/01/2020', 'DD/MM/YYYY'), TO_DATE('01/01/2020', 'DD/MM/YYYY'))",
                "INSERT INTO PCEST (CODFILIAL, CODPROD, QTESTGER, QTRESERV, QTBLOQUEADA) VALUES ('81', 8101, 100, 10, 5)",
                "INSERT INTO PCEST (CODFILIAL, CODPROD, QTESTGER) VALUES ('82', 8101, 40)",
                "INSERT INTO PCEST (CODFILIAL, CODPROD, QTESTGER, QTRESERV) VALUES ('82', 8102, 0, 5)",
                "INSERT INTO PCTABPR (CODPROD, NUMREGIAO, PVENDA1, PVENDA2, VLST) VALUES (8101, 81, 10, 9.2, 1.5)",
                "INSERT INTO PCTABPR (CODPROD, NUMREGIAO, PVENDA1, PVENDA2, VLST) VALUES (8101, 82, 12, 11, 1.8)",
                "INSERT INTO PCDESCONTO (CODCONDICAOVENDA, CODFILIAL, CODPROD, CODPROMOCAOMED, NUMREGIAO, TIPOPROMOCAO, PERCDESC, PERCDESCFIN, PERCBONIFICVENDA, VLST) VALUES (81, '81', 8101, 81, 81, 'D', 10, 2, 1, 0.5)",
                "INSERT INTO PCDESCONTO (CODCONDICAOVENDA, CODFILIAL, CODPROD, NUMREGIAO, CODCLI, QTINI, QTFIM, TIPOPROMOCAO, PERCDESC, PERCDESCMAX, PERCDESCFIN, VLST) VALUES (81, '81', 8101, 81, 8101, 10, 50, 'D', 5, 7, 1, 0.4)",
                "INSERT INTO PCPROMOCAOMED (CODPROMOCAOMED, DATAINICIAL, DATAFINAL) VALUES (81, TO_DATE('01/01/2020', 'DD/MM/YYYY'), TO_DATE('31/12/2099', 'DD/MM/YYYY'))",
                "INSERT INTO PCPRECOPROM (CODPRECOPROM, CODPROD, NUMREGIAO, CODCLI, PRECOFIXO, VLST, CODCONDICAOVENDA, DTINICIOVIGENCIA, DTFIMVIGENCIA, DTULTALTER) VALUES (8101, 8101, 81, 8101, 8.75, 0.3, 81, TO_DATE('01/01/2020', 'DD/MM/YYYY'), TO_DATE('31/12/2099', 'DD/MM/YYYY'), TO_DATE('15/01/2026', 'DD/MM/YYYY'))",
                "INSERT INTO PCPEDC (NUMPED, NUMPEDCLI, CODCLI, CODFILIAL, CODUSUR, CODSUPERVISOR, CONDVENDA, CODCOB, CODPLPAG, DATA, DTENTREGA, DTFAT, POSICAO, NUMNOTA, NUMTRANSVENDA, INTEGRADORA, NUMITENS, TOTPESO, TOTVOLUME, VLATEND, VLDESCONTO, OBS) " +
                    "VALUES (810001, '81001', 8101, '81', 8101, 81, 1, '81', 8101, TO_DATE('10/03/2026', 'DD/MM/YYYY'), TO_DATE('12/03/2026', 'DD/MM/YYYY'), TO_DATE('11/03/2026', 'DD/MM/YYYY'), 'F', 81001, 810001, 9, 1, 2.5, 0.1, 95.5, 10, 'PEDIDO 81001')",
                "INSERT INTO PCPEDC (NUMPED, NUMPEDCLI, CODCLI, CODFILIAL, CODUSUR, CONDVENDA, DATA, POSICAO, NUMNOTA, NUMTRANSVENDA, INTEGRADORA, NUMITENS, VLATEND) " +
                    "VALUES (810002, 'O''81', 8101, '81', 8101, 1, TO_DATE('20/05/2026', 'DD/MM/YYYY'), 'F', 81002, 810002, 9, 1, 20)",
                "INSERT INTO PCPEDCTEMP (NUMPED, NUMPEDCLI, INTEGRADORA, NUMITENS, CODFILIAL, CODCLI) VALUES (810001, '81001', 9, 2, '81', 8101)",
                "INSERT INTO PCPEDCTEMP (NUMPED, NUMPEDCLI, INTEGRADORA, NUMITENS, CODFILIAL, CODCLI) VALUES (810002, 'O''81', 9, 1, '81', 8101)",
                "INSERT INTO PCPEDI (NUMPED, NUMSEQ, CODPROD, CODAUXILIAR, QT, QTFALTA, PVENDA, ST, PERDESC, PERDESCFIN, VLDESCFIN, VLDESCCOM) VALUES (810001, 1, 8101, 7898100000011, 10, 0, 9.55, 0.5, 10, 2, 0.2, 1)",
                "INSERT INTO PCPEDI (NUMPED, NUMSEQ, CODPROD, CODAUXILIAR, QT, QTFALTA, PVENDA, ST) VALUES (810002, 1, 8101, 7898100000011, 2, 0, 10, 0)",
                "INSERT INTO PCCORTEI (NUMPED, CODPROD, MOTIVO) VALUES (810001, 8101, 'FALTA 81')",
                "INSERT INTO PCCORTEI (NUMPED, CODPROD, MOTIVO) VALUES (810001, 8102, 'FALTA 8102')",
                "INSERT INTO PCPEDCOPERLOG (CGCCLI, CGCFILIAL, INTEGRADORA, NUMPEDCLI, NUMPEDVAN, DTINCLUSAO) VALUES ('81101000000101', '81000000000181', 9, '81001', '81001', TO_DATE('10/03/2026 10:00', 'DD/MM/YYYY HH24:MI'))",
                "INSERT INTO PCRETCOPERLOG (CGCCLI, CGCFILIAL, INTEGRADORA, NUMPEDVAN, DTINCLUSAO, NUMPED, NUMQUEBRA, QTUNIDATEND, QTUNIDNAOATEND, QTITENSATEND, QTITENSNAOATEND, VALORLIQUIDO, VALORDESCONTO, BASEST, DESCMOTIVONAOATEND) " +
                    "VALUES ('81101000000101', '81.000.000/0001-81', 9, '81001', TO_DATE('10/03/2026 10:00', 'DD/MM/YYYY HH24:MI'), 810001, 1, 10, 0, 1, 1, 95.5, 10, 80, 'FALTA 81')",
                "INSERT INTO PCRETIOPERLOG (CGCCLI, INTEGRADORA, NUMPEDVAN, DTINCLUSAO, NUMQUEBRA, NUMSEQ, CODINTEGRACAO, QTATEND, QTNAOATEND, PRECOBRUTO, PERCDESC, PRECOLIQUIDO, VLST) " +
                    "VALUES ('81101000000101', 9, '81001', TO_DATE('10/03/2026 10:00', 'DD/MM/YYYY HH24:MI'), 1, 1, 8101, 10, 0, 10.61, 10, 9.55, 0.5)",
                "INSERT INTO PCNFSAID (NUMPED, NUMTRANSVENDA, NUMNOTA, DTSAIDA) VALUES (810001, 810001, 81001, TO_DATE('11/03/2026', 'DD/MM/YYYY'))",
                "INSERT INTO PCNFSAID (NUMPED, NUMTRANSVENDA, NUMNOTA, DTSAIDA) VALUES (810002, 810002, 81002, TO_DATE('21/05/2026', 'DD/MM/YYYY'))",
                "INSERT INTO PCDOCELETRONICO (NUMTRANSACAO, MOVIMENTO, XMLNFE) VALUES (810001, 'S', '<nfeProc>81001</nfeProc>')",
                "INSERT INTO PCDOCELETRONICO (NUMTRANSACAO, MOVIMENTO, XMLNFE) VALUES (810002, 'S', '<nfeProc>81002</nfeProc>')",
                "INSERT INTO PCPREST (NUMPED, NUMTRANSVENDA, CODCLI, CODFILIAL, CODCOB, VALOR, DTEMISSAO, DTVENC, CODBARRA, LINHADIG, NUMBANCO, NUMAGENCIA, NUMCONTACORRENTE, DVCONTA) " +
                    "VALUES (810001, 810001, 8101, '81', 'BK81', 95.5, TO_DATE('11/03/2026', 'DD/MM/YYYY'), TO_DATE('10/04/2026', 'DD/MM/YYYY'), 81000000000000000001, 'LINHA 81001', 1, '8101', '81001', '1')",
                "INSERT INTO PCPREST (NUMPED, NUMTRANSVENDA, CODCLI, CODFILIAL, CODCOB, VALOR, DTEMISSAO, LINHADIG) VALUES (810002, 810002, 8101, '81', 'BK81', 20, TO_DATE('21/05/2026', 'DD/MM/YYYY'), 'LINHA 81002')");
        }

        [Fact]
        public void ListarProdutoDevolveOsProdutosDosCodigosDeBarra()
        {
            // Both barcodes are looked up. With the flag unset both products return, and QtUnitCx
            // is 1 for each, including 8102, which was seeded without QTUNIT.
            var produtos = quareTra.ListarProduto(Lista(Ean, Ean2), false).OrderBy(p => p.Codproduto).ToList();

            Assert.Equal(new[] { "8101 PRODUTO 8101 FABRICANTE 81 DEPTO 81 SECAO 81 1", "8102 PRODUTO 8102 FABRICANTE 81 DEPTO 81 SECAO 81 1" },
                produtos.Select(p => p.Codproduto + " " + p.Descricao + " " + p.NomeFabricante + " " + p.Departamento + " " + p.Secao + " " + p.QtUnitCx));
            // With the flag set only 8101 returns. Of the two products, only 8101 has DTULTALTER
            // set to SYSDATE; the client list shows the same split.
            Assert.Equal(new[] { 8101m }, quareTra.ListarProduto(Lista(Ean, Ean2), true).Select(p => p.Codproduto));
        }

        [Fact]
        public void ListarClienteFiltradoTomaOLimiteDisponivelESemFiltroOLimiteDoCadastro()
        {
            var cliente = quareTra.ListarCliente(Lista(Cliente), false).Single();
            // With a client filter, LimiteDisponivel is 5000 less the open 95.5 and 20, which is
            // 4884.5. CNPJAtendente is seller 8101's CPF as digits.
            Assert.Equal(new object[] { 8101m, "81101000000101", "CLIENTE 8101", "81101101101", 5000m, 4884.5m },
                new object[] { cliente.CodCliente, cliente.CNPJ_CPF, cliente.RazaoSocial, cliente.CNPJAtendente, cliente.LimiteCredito, cliente.LimiteDisponivel });

            // Without a client list, the available limit shown equals the 5000 credit limit.
            Assert.Equal(5000m, quareTra.ListarCliente(Lista(), false).Single(c => c.CodCliente == 8101).LimiteDisponivel);
            // Both clients are asked for, but with the flag set only 8101, the one with DTULTALTER
            // of SYSDATE, returns. Client 8102's document is sent punctuated here.
            Assert.Equal(new[] { 8101m }, quareTra.ListarCliente(Lista(Cliente, "811.020.000-02"), true).Select(c => c.CodCliente));
            // With the trailing arguments 2 and 1, the unfiltered list comes back holding exactly
            // one client.
            Assert.Single(quareTra.ListarCliente(Lista(), false, 2, 1));
        }

        [Theory]
        [InlineData("S", "81101000000101", "v8101@exemplo.com")]
        [InlineData("N", null, null)]
        public void ListarVendedoresClienteDevolveOsVendedoresDoClienteNaFilial(string modo, string cnpj, string email)
        {
            // In medicine mode the row carries the client's CNPJ digits and the seller's email; in
            // distribution mode both are null.
            Modo(modo);

            // Seller 8101 is client 8101's CODUSUR1 and belongs to branch 81. Seller 8102, its
            // CODUSUR2 on branch 82, is not returned.
            var vendedor = quareTra.ListarVendedoresCliente(Filial, Cliente).Single();

            Assert.Equal(new object[] { 8101m, 8101m, "VENDEDOR 8101", "81", cnpj, email },
                new object[] { vendedor.CodCliente, vendedor.CodVendedor, vendedor.Nome, vendedor.Codfilial, vendedor.CNPJ, vendedor.Email });
        }

        [Fact]
        public void ListarPlanoPagamentosSegueOModo()
        {
            Modo("S");
            // Plan 8101 comes with client 8101's condition 81; 150 is the plan's VLMINPEDIDO.
            var plano = quareTra.ListarPlanoPagamentos(Filial, Lista(Cliente), "").Single();
            Assert.Equal(new object[] { 8101m, "PLANO 8101", 2m, 81m, "81000000000181", 150m },
                new object[] { plano.CodigoPagamento, plano.Descricao, plano.Qtdeparcelas, plano.CodCondicaoVenda, plano.CNPJ_Filial, plano.VlMinPedido });
            // Client 8102 has no invoicing branch: its plan ('99') serves every branch.
            Assert.Equal(82m, quareTra.ListarPlanoPagamentos("82.000.000/0001-82", Lista("811.020.000-02"), "").Single().CodCondicaoVenda);

            Modo("N");
            // Through the billing code, and the client's own plans that its billing code doesn't link.
            Assert.Equal(new[] { "8101 81" }, quareTra.ListarPlanoPagamentos(Filial, Lista(Cliente), "").Select(p => p.CodigoPagamento + " " + p.Codcobranca));
            // Client 8102's plan comes with an empty billing code: the client has no CODCOB, and
            // PCCOBPLPAG links plan 8101 only to billing '81'.
            Assert.Equal(new[] { "8101 " }, quareTra.ListarPlanoPagamentos(Filial, Lista("811.020.000-02"), "").Select(p => p.CodigoPagamento + " " + p.Codcobranca));
            // A blank document matches no client and gives an empty list, unlike the list filters
            // in ListasVaziasNaoFiltram, where a blank entry means no filter.
            Assert.Empty(quareTra.ListarPlanoPagamentos(Filial, Lista(""), ""));
        }

        [Fact]
        public void ListarCondicaoVendaDevolveSoAsCondicoesVigentes()
        {
            // Condition 81's validity window covers the current date, so it is the only one client
            // 8101 gets.
            var condicao = quareTra.ListarCondicaoVenda(Lista(Cliente)).Single();

            Assert.Equal(new object[] { 81m, "CONDICAO 81", "81101000000101" }, new object[] { condicao.CodCondicaoVenda, condicao.Descricao, condicao.CNPJ_CPF });
            // Client 8102's only condition, 82, has expired.
            Assert.Empty(quareTra.ListarCondicaoVenda(Lista("811.020.000-02")));
        }

        [Theory]
        [InlineData("S", 9.5, 10, 2)]
        [InlineData("N", 9.2, 0, 0)]
        public void ListarTabelaPrecoDevolveOPrecoDoModo(string modo, double preco, int descontoComercial, int descontoFinanceiro)
        {
            Modo(modo);

            // In distribution mode the price is 9.2, region 81's PVENDA2, with no discounts; plan
            // 8101 has NUMPR 2. In medicine mode the price comes with discounts of 10 and 2,
            // matching PCDESCONTO's plain row.
            var tabela = quareTra.ListarTabelaPreco(Filial, Cliente, 8101, Lista(Ean)).Single();

            Assert.Equal(new object[] { "81000000000181", "81101000000101", (decimal)preco, (decimal)descontoComercial, (decimal)descontoFinanceiro, "S" },
                new object[] { tabela.CNPJ_Filial, tabela.CNPJ_CPF, tabela.PrecoFinal, tabela.DescontoComercial, tabela.DescontoFinanceiro, tabela.PodeComprar });
            // Without a client, only medicine mode returns any price row.
            Assert.Equal(modo == "S", quareTra.ListarTabelaPreco(Filial, null, 8101, Lista(Ean)).Any());
            // The medicine price comes with the condition's plan; the standard one, with each plan's price.
            Assert.Equal(modo == "S" ? 1 : 2, quareTra.ListarTabelaPreco(Filial, Cliente, 0, Lista(Ean)).Count);
        }

        [Fact]
        public void ListarTributacaoDevolveOPrecoPorEstado()
        {
            // Supplier 81 is in MG. For UF SP, region 81's row gives price 10 and ST 1.5.
            var tributacao = quareTra.ListarTributacao(Filial, "SP", Lista(Ean)).Single();

            Assert.Equal(new object[] { "81900000000190", "MG", "SP", 10m, 1.5m },
                new object[] { tributacao.CNPJ_Fornecedor, tributacao.UF_fornecedor, tributacao.UF_filial, tributacao.PrecoFinal, tributacao.VlST });
            // With no UF, both regions come back: SP at 10 and RJ at 12.
            Assert.Equal(new[] { 10m, 12m }, quareTra.ListarTributacao(Filial, null, Lista(Ean)).Select(t => t.PrecoFinal).OrderBy(p => p));
        }

        [Theory]
        [InlineData("S", 9.5, 81)]
        [InlineData("N", 8.75, 8101)]
        public void ListarPromocaoDevolveAPromocaoDoModo(string modo, double preco, int codPromocao)
        {
            Modo(modo);

            // Medicine mode returns promotion 81 from PCPROMOCAOMED at the discounted price;
            // distribution mode returns PCPRECOPROM 8101 at its fixed 8.75.
            var promocao = quareTra.ListarPromocao(Filial, Cliente, "81").Single();

            Assert.Equal(new object[] { Ean, "FAB8101", 81m, (decimal)preco, (decimal)codPromocao },
                new object[] { promocao.Codbarraean, promocao.CodFabrica, promocao.CodCondicaoVenda, promocao.PrecoFinal, promocao.CodPromocao });
            // Client 8101 buys through branch 81 alone.
            Assert.Single(quareTra.ListarPromocao(null, Cliente, "81"));
        }

        [Theory]
        [InlineData("S", 5, 0)]
        [InlineData("N", 7, 5)]
        public void ListarPromocaoPorFaixaDevolveAFaixaDoModo(string modo, int descontoAdicional, int descontoPromocional)
        {
            Modo(modo);

            // Both modes report the 10 to 50 range of client 8101's PCDESCONTO row. Medicine mode
            // gives its PERCDESC of 5 as the additional discount and 0 as promotional.
            // Distribution mode gives PERCDESCMAX 7 as additional and PERCDESC 5 as promotional.
            var faixa = quareTra.ListarPromocaoPorFaixa(Filial, Cliente, 81, Lista(Ean)).Single();

            Assert.Equal(new object[] { 10m, 50m, (decimal)descontoAdicional, (decimal)descontoPromocional },
                new object[] { faixa.QtInicial, faixa.QtFinal, faixa.DescontoAdicional, faixa.DescontoPromocional });
            // Only the medicine mode filters on the sale condition.
            Assert.Equal(modo == "N", quareTra.ListarPromocaoPorFaixa(Filial, Cliente, 82, Lista(Ean)).Any());
        }

        [Fact]
        public void ListarEstoqueDevolveODisponivelPorFilial()
        {
            // 85 is QTESTGER 100 less 10 reserved and 5 blocked. Branch 82 has no reserve, so it
            // shows its 40.
            var estoque = quareTra.ListarEstoque("81000000000181", Lista(Ean)).Single();

            Assert.Equal(new object[] { "81", "FILIAL 81", Ean, 85m }, new object[] { estoque.CodigoFilial, estoque.RazaoSocial, estoque.Codbarraean, estoque.EstoqueAtual });
            Assert.Equal(new[] { "81 85", "82 40" }, quareTra.ListarEstoque(null, Lista(Ean)).Select(e => e.CodigoFilial + " " + e.EstoqueAtual).OrderBy(e => e));
            // Product 8102 at branch 82 has 0 in stock and 5 reserved, and it comes back as 0, not
            // -5.
            Assert.Equal(0m, quareTra.ListarEstoque("82000000000182", Lista(Ean2)).Single().EstoqueAtual);
        }

        [Fact]
        public void ListarPedidosDevolveOsPedidosDaIntegradora()
        {
            // The lookup is by client order number, including the one that contains a quote.
            // Valortotal is each order's VLATEND.
            var pedidos = quareTra.ListarPedidos(null, null, Lista("81001", "O'81")).OrderBy(p => p.Numpedido).ToList();

            Assert.Equal(new[] { ("810001", "81001", "81101000000101", "81000000000181", 95.5m), ("810002", "O'81", "81101000000101", "81000000000181", 20m) },
                pedidos.Select(p => (p.Numpedido, p.Numpedcli, p.CNPJ_CLIENTE, p.CNPJFilial, p.Valortotal)));
        }

        [Theory]
        [InlineData("S", "S")]
        [InlineData("N", "N")]
        public void ListarFaturamentoDevolveOPedidoComSeusItens(string modo, string usaMedicamento)
        {
            Modo(modo);

            // Filtered by client order number and client document. The figures are the same in
            // both modes; only the Usamedicamento flags follow the mode.
            var faturamento = quareTra.ListarFaturamento("81001", Cliente).Single();

            Assert.Equal(new object[] { usaMedicamento, 810001m, "S", 95.5m, "81000000000181" },
                new object[] { faturamento.Usamedicamento, faturamento.Numped, faturamento.Faturado, faturamento.Valorliquido, faturamento.CNPJFilial });
            var item = faturamento.Itens.Single();
            // The PCPEDI values come through as seeded: quantity 10, price 9.55 and ST 0.5.
            Assert.Equal(new object[] { usaMedicamento, 8101m, 10m, 9.55m, 0.5m }, new object[] { item.Usamedicamento, item.Codprod, item.Quantidade, item.Pvenda, item.St });
        }

        [Fact]
        public void ListarFaturamentoDaDistribuicaoMantemOsPedidosSemCorte()
        {
            Modo("N");

            // Distribution mode keeps order 810002 even though it has no cut, with an empty
            // reason. Order 810001 shows the reason recorded for its item's product, 8101, not the
            // one for 8102.
            Assert.Equal(new[] { "810001 FALTA 81", "810002 " },
                quareTra.ListarFaturamento(null, Cliente).Select(f => f.Numped + " " + f.CodMotivoNaoAtend).OrderBy(f => f));
        }

        [Theory]
        [InlineData("S", "<nfeProc>81001</nfeProc>")]
        [InlineData("N", "<nfeProc>81001</nfeProc> <nfeProc>81002</nfeProc>")]
        public void ListarXMLDevolveAsNotasDosPedidosDoModo(string modo, string notas)
        {
            Modo(modo);

            // Medicine mode leaves out order 810002; distribution mode returns both invoices.
            Assert.Equal(notas, string.Join(" ", quareTra.ListarXML(null, null, Lista("81001", "O'81")).Select(x => x.XMLNfe).OrderBy(x => x)));
        }

        [Theory]
        [InlineData("S", "LINHA 81001 81101000000101 95.5")]
        [InlineData("N", "LINHA 81001 81101000000101 95.5|LINHA 81002 81101000000101 20")]
        public void ListarBoletosDevolveAsParcelasDosPedidosDoModo(string modo, string boletos)
        {
            Modo(modo);

            // Same split as the XML list. ValorTitulo is formatted with the invariant culture, so
            // 95.5 keeps its decimal point.
            Assert.Equal(boletos, string.Join("|", quareTra.ListarBoletos(null, null, Lista("81001", "O'81"))
                .Select(b => b.LinhaDigitavel + " " + b.PagadorCNPJ_CPF + " " + b.ValorTitulo.ToString(CultureInfo.InvariantCulture)).OrderBy(b => b)));
        }

        [Fact]
        public void ListasVaziasNaoFiltram()
        {
            // An empty list and a list holding one blank entry both mean no filter, so both seeded
            // products appear in the full product list.
            Assert.Equal(2, quareTra.ListarProduto(Lista(), false).Count(p => p.Codproduto == 8101 || p.Codproduto == 8102));
            Assert.Equal(2, quareTra.ListarProduto(Lista(""), false).Count(p => p.Codproduto == 8101 || p.Codproduto == 8102));
            // Both orders of client 8101 appear when the order list is empty or blank.
            Assert.Equal(2, quareTra.ListarPedidos(null, null, Lista()).Count(p => p.Codcliente == 8101));
            Assert.Equal(2, quareTra.ListarPedidos(null, null, Lista("")).Count(p => p.Codcliente == 8101));
            Assert.Contains(quareTra.ListarCondicaoVenda(Lista()), c => c.CNPJ_CPF == "81101000000101");
        }

        [Fact]
        public void AspasNosValoresFicamDentroDoTexto()
        {
            // The quote in O'81 must reach the query as part of the value, so these calls find
            // order 810002. A quote in the branch or UF filter simply matches nothing.
            Assert.Equal("810002", quareTra.ListarPedidos(null, null, Lista("O'81")).Single().Numpedido);
            Modo("N");
            Assert.Equal(810002m, quareTra.ListarFaturamento("O'81", null).Single().Numped);
            Assert.Equal(20m, quareTra.ListarBoletos(null, null, Lista("O'81")).Single().ValorTitulo);
            Assert.Equal("<nfeProc>81002</nfeProc>", quareTra.ListarXML(null, null, Lista("O'81")).Single().XMLNfe);
            Assert.Empty(quareTra.ListarEstoque("81'", Lista(Ean)));
            Assert.Empty(quareTra.ListarTributacao(Filial, "S'P", Lista(Ean)));
        }

        [Fact]
        public void IntervaloDeDatasSoQuandoAsDuasDatasVem()
        {
            // Dates filter only when both are given: order 810001 is inside the range and 810002
            // is not. With either date missing, both orders return.
            Assert.Equal(new[] { "81001" }, quareTra.ListarPedidos(Marco, FimMarco, Lista("81001", "O'81")).Select(p => p.Numpedcli));
            Assert.Equal(2, quareTra.ListarPedidos(Marco, null, Lista("81001", "O'81")).Count);
            Assert.Equal(2, quareTra.ListarPedidos(null, FimMarco, Lista("81001", "O'81")).Count);

            Modo("N");
            Assert.Equal(new[] { "<nfeProc>81001</nfeProc>" }, quareTra.ListarXML(Marco, FimMarco, Lista("81001", "O'81")).Select(x => x.XMLNfe));
            Assert.Equal(2, quareTra.ListarXML(Marco, null, Lista("81001", "O'81")).Count);
            Assert.Equal(new[] { 95.5m }, quareTra.ListarBoletos(Marco, FimMarco, Lista("81001", "O'81")).Select(b => b.ValorTitulo));
            Assert.Equal(2, quareTra.ListarBoletos(Marco, null, Lista("81001", "O'81")).Count);

            Modo("S");
            // Medicine mode leaves out 810002 even within its own month, which leaves nothing.
            // With only a start date the range is ignored and just 810001 remains.
            Assert.Empty(quareTra.ListarBoletos(new DateTime(2026, 5, 1), new DateTime(2026, 5, 31), Lista("81001", "O'81")));
            Assert.Single(quareTra.ListarBoletos(new DateTime(2026, 5, 1), null, Lista("81001", "O'81")));
        }

        /// <summary>
        /// Clears the mode after each test; the seeded rows are left in place.
        /// </summary>
        public void Dispose()
        {
            Banco.Executar("UPDATE PCCONSUM SET UTILIZACONTROLEMEDICAMENTOS = NULL");
        }

        /// <summary>
        /// Sets every PCCONSUM row to 'S' or 'N'.
        /// </summary>
        private static void Modo(string utilizaControleMedicamentos)
        {
            Banco.Executar("UPDATE PCCONSUM SET UTILIZACONTROLEMEDICAMENTOS = '" + utilizaControleMedicamentos + "'");
        }

        private static List<string> Lista(params string[] valores)
        {
            // With no arguments this gives an empty list, never null.
            return valores.ToList();
        }
    }
}
