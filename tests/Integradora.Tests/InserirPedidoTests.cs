/*
 * Calls QuareTra.InserirPedido directly and checks the ERP tables it writes, under both values of
 * PCCONSUM.UTILIZACONTROLEMEDICAMENTOS. With 'S' the order is logged in PCPEDCOPERLOG and
 * PCPEDIOPERLOG; with 'N' it is staged in PCPEDCTEMP and PCPEDITEMP and then imported. In both
 * modes a successful order ends in PCPEDC and PCPEDI. The constructor rebuilds branch 62, client
 * 6201 and both products before each test, and Dispose clears the mode afterwards. Each test uses
 * order numbers of its own, so rows left behind by one test don't collide with another.
 */
using System;
using Integradora.QuareTra.Retornos;
using Xunit;
using Servico = Integradora.WebService.QuareTra;

namespace Integradora.Tests
{
    /// <summary>
    /// QuareTra.InserirPedido with branch 62 (CNPJ 62000000000162), client 6201 (CNPJ
    /// 62100000000101, representative 62) and products 6201 and 6202; orders 6200xx.
    /// </summary>
    public class InserirPedidoTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every one. The deletes
        /// let the inserts succeed on a database that an earlier test already seeded. The client's
        /// CNPJ is stored with punctuation while Novo sends digits only, so the client lookup has
        /// to compare digits.
        /// </summary>
        public InserirPedidoTests()
        {
            Banco.Executar("DELETE FROM PCFILIAL WHERE CODIGO = '62'",
                "DELETE FROM PCCLIENT WHERE CODCLI = 6201",
                "DELETE FROM PCPRODUT WHERE CODPROD IN (6201, 6202)",
                "INSERT INTO PCFILIAL (CODIGO, CGC, RAZAOSOCIAL) VALUES ('62', '62000000000162', 'FILIAL 62')",
                "INSERT INTO PCCLIENT (CODCLI, CGCENT, CLIENTE, CODUSUR1) VALUES (6201, '62.100.000/0001-01', 'CLIENTE 62', 62)",
                "INSERT INTO PCPRODUT (CODPROD, CODAUXILIAR, DESCRICAO) VALUES (6201, 7890000006201, 'PRODUTO 6201'), (6202, 7890000006202, 'PRODUTO 6202')");
        }

        /// <summary>
        /// Runs after each test and leaves the mode unset for other test classes.
        /// </summary>
        public void Dispose()
        {
            Banco.Executar("UPDATE PCCONSUM SET UTILIZACONTROLEMEDICAMENTOS = NULL");
        }

        /// <summary>
        /// 'S' selects the logged path and 'N' the staged-and-imported path. The update sets every
        /// PCCONSUM row.
        /// </summary>
        private static void Modo(string medicamento)
        {
            Banco.Executar("UPDATE PCCONSUM SET UTILIZACONTROLEMEDICAMENTOS = '" + medicamento + "'");
        }

        /// <summary>
        /// Builds a valid order for branch 62, client 6201 and seller 62, with one item per listed
        /// code at quantity 2 and price 10. Tests change single fields afterwards to build failing
        /// cases.
        /// </summary>
        private static Pedido Novo(long numero, params long[] produtos)
        {
            var pedido = new Pedido { Numpedido = numero, CNPJFilial = "62000000000162", Codvendedor = 62, Codplanopagamento = 1, CodCobranca = "D", Dtemissao = DateTime.Today };
            pedido.Cliente.CNPJ_CPF = "62100000000101";
            foreach (long produto in produtos)
                pedido.Itens.Add(new ItemPedido { Codproduto = produto, Quantidade = 2, Precovenda = 10 });
            return pedido;
        }

        /// <summary>
        /// The returned order number must match the PCPEDC row found by client order number, and
        /// that order must have two PCPEDI items; every caller sends two items. CodigoRCA must be
        /// "62", which is both the order's seller and the client's CODUSUR1.
        /// </summary>
        private static void AssertNoErp(string numpedcli, Integradora.WebService.RetornoProcessamento retorno)
        {
            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(Convert.ToString(Banco.Valor("SELECT NUMPED FROM PCPEDC WHERE NUMPEDCLI = '" + numpedcli + "'")), retorno.NumeroPedido);
            Assert.Equal(2, Banco.Contar("PCPEDI", "NUMPED = " + retorno.NumeroPedido));
            Assert.Equal("62", retorno.CodigoRCA);
        }

        [Fact]
        public void PedidoEmModoMedicamentoChegaAoErp()
        {
            Modo("S");

            var retorno = new Servico().InserirPedido(Novo(620001, 6201, 6202));

            AssertNoErp("620001", retorno);
            // In medicine mode the header log ends with status PR and one item log row per item.
            Assert.Equal("PR", Banco.Valor("SELECT STATUS FROM PCPEDCOPERLOG WHERE NUMPEDVAN = '620001'"));
            Assert.Equal(2, Banco.Contar("PCPEDIOPERLOG", "NUMPEDVAN = '620001'"));
        }

        [Fact]
        public void PedidoEmModoDistribuicaoChegaAoErp()
        {
            Modo("N");

            var retorno = new Servico().InserirPedido(Novo(620002, 6201, 6202));

            AssertNoErp("620002", retorno);
            // In distribution mode the staged header is marked imported and its two staged items
            // remain.
            Assert.Equal("S", Banco.Valor("SELECT IMPORTADO FROM PCPEDCTEMP WHERE NUMPEDCLI = '620002'"));
            Assert.Equal(2, Banco.Contar("PCPEDITEMP", "NUMPEDCLI = '620002'"));
        }

        [Theory]
        [InlineData("cliente", "CNPJ/CPF do cliente não informado!")]
        [InlineData("filial", "CNPJ/CPF da filial não informado!")]
        [InlineData("vendedor", "Código do vendedor não informado!")]
        [InlineData("itens", "Nenhum item inserido!")]
        public void CabecalhoIncompletoVoltaRecusado(string falta, string mensagem)
        {
            // Each case empties one header field of an otherwise valid order in a different way:
            // an empty string, null, zero or no items. The zero log count shows the refusal
            // happens before anything is written.
            Modo("S");
            var pedido = Novo(620003, 6201);
            if (falta == "cliente") pedido.Cliente.CNPJ_CPF = "";
            if (falta == "filial") pedido.CNPJFilial = null;
            if (falta == "vendedor") pedido.Codvendedor = 0;
            if (falta == "itens") pedido.Itens.Clear();

            var retorno = new Servico().InserirPedido(pedido);

            Assert.False(retorno.Sucesso);
            Assert.Equal(mensagem, retorno.Mensagem);
            Assert.Equal(0, Banco.Contar("PCPEDCOPERLOG", "NUMPEDVAN = '620003'"));
        }

        [Fact]
        public void ClienteProdutoOuFilialDesconhecidosVoltamRecusados()
        {
            Modo("S");
            var semCliente = Novo(620004, 6201);
            semCliente.Cliente.CNPJ_CPF = "62999999000199";

            // Client 62999999000199 does not exist, so the lookup fails even though the branch and
            // products are valid.
            var cliente = new Servico().InserirPedido(semCliente);
            // Product 6299 does not exist and the item has no barcode, so the message names both
            // codes.
            var produto = new Servico().InserirPedido(Novo(620004, 6201, 6299));
            // An item with code 0 and no barcode is treated as no item at all, hence the "no item
            // given" message.
            var semCodigo = new Servico().InserirPedido(Novo(620004, 0));
            // The unknown-branch case runs in distribution mode and gets its own message.
            Modo("N");
            var semFilial = Novo(620004, 6201);
            semFilial.CNPJFilial = "62999999000100";
            var filial = new Servico().InserirPedido(semFilial);

            Assert.Equal(new[] { "Cliente não cadastrado para o CNPJ/CPF: 62999999000199",
                    "Produto não encontrado para o código de barra: 0 ou código do produto: 6299",
                    "Nenhum item informado para pedido!", "Filial não encontrada!" },
                new[] { cliente.Mensagem, produto.Mensagem, semCodigo.Mensagem, filial.Mensagem });
            Assert.False(cliente.Sucesso || produto.Sucesso || semCodigo.Sucesso || filial.Sucesso);
            // None of the four calls may leave a header in either mode's table.
            Assert.Equal(0, Banco.Contar("PCPEDCOPERLOG", "NUMPEDVAN = '620004'") + Banco.Contar("PCPEDCTEMP", "NUMPEDCLI = '620004'"));
        }

        [Fact]
        public void PedidoJaExistenteVoltaRecusado()
        {
            Modo("S");
            // The first call of each pair creates the order and the second is refused; the refusal
            // text differs by mode.
            new Servico().InserirPedido(Novo(620005, 6201));
            var medicamento = new Servico().InserirPedido(Novo(620005, 6201));

            Modo("N");
            new Servico().InserirPedido(Novo(620006, 6201));
            var importado = new Servico().InserirPedido(Novo(620006, 6201));

            // The import refuses an order with no quantity and leaves its staged copy behind.
            var semQuantidade = Novo(620007, 6201);
            semQuantidade.Itens[0].Quantidade = 0;
            // The retry with a valid quantity is then refused because of the staged copy left
            // behind, with the same text medicine mode gives.
            var recusado = new Servico().InserirPedido(semQuantidade);
            var encenado = new Servico().InserirPedido(Novo(620007, 6201));

            Assert.Equal("Pedido sem itens válidos", recusado.Mensagem);
            Assert.Equal(new[] { "Pedido já existe", "Pedido já existe no ERP!", "Pedido já existe" },
                new[] { medicamento.Mensagem, importado.Mensagem, encenado.Mensagem });
            Assert.False(medicamento.Sucesso || importado.Sucesso || encenado.Sucesso);
            // The repeated 620006 call added no second PCPEDC row.
            Assert.Equal(1, Banco.Contar("PCPEDC", "NUMPEDCLI = '620006'"));
        }

        [Fact]
        public void DocumentosComPontuacaoEItemSoComCodigoDeBarrasChegamAoErp()
        {
            Modo("S");
            // Neither item code can be used (6299 is unknown and 0 is empty), so both items must
            // be resolved from their barcodes. The client document is also sent with punctuation.
            var medicamento = Novo(620009, 6299, 0);
            medicamento.Cliente.CNPJ_CPF = "62.100.000/0001-01";
            medicamento.Itens[0].Codauxiliar = 7890000006201;
            medicamento.Itens[1].Codauxiliar = 7890000006202;

            AssertNoErp("620009", new Servico().InserirPedido(medicamento));
            // The item log stores 6201, the product found from the barcode, in CODINTEGRACAO.
            Assert.Equal(1, Banco.Contar("PCPEDIOPERLOG", "NUMPEDVAN = '620009' AND CODINTEGRACAO = 6201"));

            Modo("N");
            // The branch CNPJ is now stored with punctuation while Novo sends digits, so the
            // branch lookup must compare digits. The constructor restores it before the next test.
            Banco.Executar("UPDATE PCFILIAL SET CGC = '62.000.000/0001-62' WHERE CODIGO = '62'");
            var distribuicao = Novo(620010, 6201, 0);
            // Item 1 keeps product code 6201; only item 2 depends on its barcode.
            distribuicao.Itens[1].Codauxiliar = 7890000006202;

            AssertNoErp("620010", new Servico().InserirPedido(distribuicao));
        }

        [Fact]
        public void ItemRecusadoPeloBancoDesfazOPedidoEVoltaRecusado()
        {
            // Both checks reject item rows for product 6202, so each order's second item fails
            // after its header and first item have been written.
            Banco.Executar("ALTER TABLE PCPEDIOPERLOG ADD CONSTRAINT RECUSA_6202 CHECK (CODINTEGRACAO <> 6202) NOT VALID",
                "ALTER TABLE PCPEDITEMP ADD CONSTRAINT RECUSA_6202 CHECK (CODPROD <> 6202) NOT VALID");
            try
            {
                Modo("S");
                var medicamento = new Servico().InserirPedido(Novo(620011, 6201, 6202));
                Modo("N");
                var distribuicao = new Servico().InserirPedido(Novo(620012, 6201, 6202));

                Assert.False(medicamento.Sucesso || distribuicao.Sucesso);
                // A total of zero means the failure removed the header and the first item in both
                // modes.
                Assert.Equal(0, Banco.Contar("PCPEDCOPERLOG", "NUMPEDVAN = '620011'") + Banco.Contar("PCPEDIOPERLOG", "NUMPEDVAN = '620011'")
                    + Banco.Contar("PCPEDCTEMP", "NUMPEDCLI = '620012'") + Banco.Contar("PCPEDITEMP", "NUMPEDCLI = '620012'"));
            }
            finally
            {
                // The constraints are dropped even when an assertion fails; otherwise they would
                // keep rejecting product 6202 in later tests.
                Banco.Executar("ALTER TABLE PCPEDIOPERLOG DROP CONSTRAINT RECUSA_6202", "ALTER TABLE PCPEDITEMP DROP CONSTRAINT RECUSA_6202");
            }
        }

        [Fact]
        public void PedidoEncenadoENaoImportadoEhSubstituido()
        {
            Modo("N");
            // Number 620008 is already taken by a staged, unimported order whose single item has
            // quantity 7 at price 4.
            Banco.Executar("INSERT INTO PCPEDCTEMP (CODFILIAL, NUMPEDCLI, NUMPEDWEB, INTEGRADORA, CODCLI, IMPORTADO, DTINCLUSAO) VALUES ('62', '620008', 620008, 9, 6201, 'N', SYSDATE)",
                "INSERT INTO PCPEDITEMP (NUMPEDCLI, NUMPEDWEB, INTEGRADORA, CODPROD, NUMSEQ, QT, PVENDA) VALUES ('620008', 620008, 9, 6202, 1, 7, 4)");

            var retorno = new Servico().InserirPedido(Novo(620008, 6201, 6202));

            AssertNoErp("620008", retorno);
            // No PCPEDI row with quantity 7 shows the old staged item was replaced rather than
            // imported. The single staged header shows the new order took its place instead of
            // being added beside it.
            Assert.Equal(0, Banco.Contar("PCPEDI", "QT = 7 AND NUMPED = " + retorno.NumeroPedido));
            Assert.Equal(1, Banco.Contar("PCPEDCTEMP", "NUMPEDCLI = '620008'"));
        }
    }
}
