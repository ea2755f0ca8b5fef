/*
 * Runs the sending service end to end once per test class, and each test then inspects the
 * outcome. The fixture starts the store program on a background thread plus a second listener that
 * answers every request with a SOAP fault. It then seeds configuration, products, clients and
 * orders and queues rows by their ROWID. Finally it launches the service executable under mono and
 * polls the database until the queue reaches its expected leftovers, the time runs out or the
 * service exits. The store's page text and whether the service survived are kept in properties
 * that EnviarTests reads; each test compares one queue kind with that text and with the rows still
 * queued.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.IO;
using Xunit;

namespace Integradora.Tests
{
    /// <summary>
    /// Branch 51 sends to the store stand-in, started in this process on port 8095. One of each
    /// queue kind is queued, plus a customer the store refuses, and the sending service runs once
    /// as its own program until the queue holds only what it could not send. A price and a stock
    /// entry of branch 53, which has no configuration, are queued before them. Branch 52 sells by
    /// package, one of them with no units, and its tracking service refuses with a message in
    /// braces.
    /// </summary>
    public class EnvioDaFilial51
    {
        /// <summary>
        /// Branch 51's configuration uses this URL for every homologation endpoint, and branch 52
        /// uses it for stock. Loja is read from it at the end.
        /// </summary>
        public const string Url = "http://127.0.0.1:8095/";

        /// <summary>
        /// Page text fetched from the store once the service has stopped; the tests search it for
        /// what arrived.
        /// </summary>
        public string Loja { get; private set; }

        /// <summary>
        /// True when the service had not exited by the end of the wait, despite the branch 53 rows
        /// that have no configuration.
        /// </summary>
        public bool Vivo { get; private set; }

        public EnvioDaFilial51()
        {
            // The store runs on a background thread of this process, so it ends with the test
            // host; its Main receives the port to listen on.
            new Thread(() => global::Loja.Program.Main(new[] { "8095" })) { IsBackground = true }.Start();
            // This listener is branch 52's position endpoint, and it refuses everything it gets.
            var recusa = new HttpListener();
            recusa.Prefixes.Add("http://127.0.0.1:8094/");
            recusa.Start();
            new Thread(() => Recusar(recusa)) { IsBackground = true }.Start();
            // Only the queue table is cleared here; every other row is inserted fresh. Client
            // 5102's document '000' is the one the store refuses. Order 5102 has position C and
            // sale condition 5. Branch 52 sells by package and has two packages of product 5201,
            // one of them with zero units.
            Banco.Executar("DELETE FROM PCECOMMERCEFENREVANFILA",
                "INSERT INTO PCECOMMERCEFENREVAN (CODFILIAL, HOMOLOGACAO, HOMOLOGAUSUARIO, HOMOLOGASENHA, HOMOLOGAWSDLESTOQUE, HOMOLOGAWSDLPRECO, HOMOLOGAWSDLCLIENTE, HOMOLOGAWSDLLIMITE, HOMOLOGAWSDLPOSICAO, PRODUCAOWSDLESTOQUE,"
                + " NUMREGIAO, NUMTABELA_AVISTA, NUMTABELA_07DIAS, NUMTABELA_14DIAS, NUMTABELA_21DIAS, NUMTABELA_28DIAS, NUMTABELA_CARTAO, NUMDIASESTOQUE, PRCESTOQUE, CODPLPAG_AVISTA)"
                + " VALUES ('51', 'S', 'loja51', 'senha', '" + Url + "', '" + Url + "', '" + Url + "', '" + Url + "', '" + Url + "', 'http://127.0.0.1:1/', 51, 1, 2, 3, 4, 5, 6, 2, 50, 1)",
                "INSERT INTO PCFILIAL (CODIGO, CGC, NUMREGIAOPADRAO) VALUES ('51', '11222333000151', 51)",
                "INSERT INTO PCFORNEC (CODFORNEC, USAECOMMERCEFENREVAN) VALUES (51, 'S')",
                "INSERT INTO PCPRODUT (CODPROD, CODAUXILIAR, CODFORNEC, USAECOMMERCEFENREVAN, QTUNIT, QTUNITCX, DESCRICAO) VALUES (5101, 7890000005101, 51, 'S', 1, 1, 'CAFE')",
                "INSERT INTO PCPRODFILIAL (CODPROD, CODFILIAL) VALUES (5101, '51')",
                "INSERT INTO PCEST (CODPROD, CODFILIAL, QTESTGER, QTRESERV, QTBLOQUEADA, QTGIRODIA) VALUES (5101, '51', 100, 10, 0, 5)",
                "INSERT INTO PCTABPR (CODPROD, NUMREGIAO, PVENDA1, PVENDA2, PVENDA3, PVENDA4, PVENDA5, PVENDA6, PVENDA7) VALUES (5101, 51, 10.5, 11, 12, 13, 14, 15, 16)",
                "INSERT INTO PCPRACA (CODPRACA, PRACA) VALUES (51, 'CENTRO')",
                "INSERT INTO PCCLIENT (CODCLI, CLIENTE, CGCENT, SITUACAOECOMMERCEFENREVAN, CODPRACA, LIMCRED) VALUES (5101, 'MERCADO', '12.345.678/0001-51', 'APV', 51, 1000)",
                "INSERT INTO PCCLIENT (CODCLI, CLIENTE, CGCENT, SITUACAOECOMMERCEFENREVAN, CODPRACA, LIMCRED) VALUES (5102, 'SEM DOCUMENTO', '000', 'APV', 51, 0)",
                "INSERT INTO PCECOMMERCEFENREVANCLIENTE (CODCLI, CODFILIAL) VALUES (5101, '51')",
                "INSERT INTO PCECOMMERCEFENREVANCLIENTE (CODCLI, CODFILIAL) VALUES (5102, '51')",
                "INSERT INTO PCPREST (CODCLI, NUMPED, VALOR) VALUES (5101, 5101, 250)",
                "INSERT INTO PCPEDCTEMP (NUMPED, NUMPEDRCA, NUMPEDWEB, CODFILIAL, CODPLPAG, CONDVENDA) VALUES (5101, 5101, 5101, '51', 1, 1)",
                "INSERT INTO PCPEDC (NUMPED, POSICAO, NUMITENS, CODCLI) VALUES (5101, 'L', 1, 5101)",
                "INSERT INTO PCPEDCTEMP (NUMPED, NUMPEDRCA, NUMPEDWEB, CODFILIAL, CODPLPAG, CONDVENDA) VALUES (5102, 5101, 5101, '51', 1, 5)",
                "INSERT INTO PCPEDC (NUMPED, POSICAO, NUMITENS, CODCLI, CONDVENDA) VALUES (5102, 'C', 1, 5101, 5)",
                "INSERT INTO PCECOMMERCEFENREVAN (CODFILIAL, HOMOLOGACAO, HOMOLOGAUSUARIO, HOMOLOGASENHA, HOMOLOGAWSDLESTOQUE, HOMOLOGAWSDLPOSICAO, NUMREGIAO, NUMTABELA_AVISTA, CODPLPAG_AVISTA)"
                + " VALUES ('52', 'S', 'loja52', 'senha', '" + Url + "', 'http://127.0.0.1:8094/', 51, 1, 1)",
                "INSERT INTO PCFILIAL (CODIGO, CGC, NUMREGIAOPADRAO, UTILIZAVENDAPOREMBALAGEM) VALUES ('52', '11222333000152', 51, 'S')",
                "INSERT INTO PCPRODUT (CODPROD, CODAUXILIAR, CODFORNEC, USAECOMMERCEFENREVAN, QTUNIT, QTUNITCX, DESCRICAO) VALUES (5201, 7890000005201, 51, 'S', 1, 1, 'CHA')",
                "INSERT INTO PCPRODFILIAL (CODPROD, CODFILIAL) VALUES (5201, '52')",
                "INSERT INTO PCEST (CODPROD, CODFILIAL, QTESTGER) VALUES (5201, '52', 30)",
                "INSERT INTO PCTABPR (CODPROD, NUMREGIAO, PVENDA1, PVENDA2, PVENDA3, PVENDA4, PVENDA5, PVENDA6, PVENDA7) VALUES (5201, 51, 5, 5, 5, 5, 5, 5, 5)",
                "INSERT INTO PCEMBALAGEM (CODFILIAL, CODPROD, QTUNIT, USAECOMMERCEFENREVAN) VALUES ('52', 5201, 1, 'S')",
                "INSERT INTO PCEMBALAGEM (CODFILIAL, CODPROD, QTUNIT, USAECOMMERCEFENREVAN) VALUES ('52', 5201, 0, 'S')",
                "INSERT INTO PCPEDCTEMP (NUMPED, NUMPEDRCA, NUMPEDWEB, CODFILIAL, CODPLPAG, CONDVENDA) VALUES (5201, 5201, 5201, '52', 1, 1)",
                "INSERT INTO PCPEDC (NUMPED, POSICAO, NUMITENS, CODCLI) VALUES (5201, 'L', 1, 5101)",
                "INSERT INTO PCECOMMERCEFENREVANFILA (CODFILIAL, TABELA, ID, DTINCLUSAO) SELECT '53', 'SELECTPRECO', ROWID, SYSDATE - 1 FROM PCPRODUT WHERE CODPROD = 5101",
                "INSERT INTO PCECOMMERCEFENREVANFILA (CODFILIAL, TABELA, ID, DTINCLUSAO) SELECT '53', 'SELECTESTOQUE', ROWID, SYSDATE - 1 FROM PCPRODUT WHERE CODPROD = 5101");
            // Seven of these nine entries should leave the queue. Client 5102 on branch 51 and
            // order 5201 on branch 52 should stay, which is why the wait below stops at two
            // remaining rows.
            Enfileirar("SELECTPEDIDO", "PCPEDCTEMP WHERE NUMPED = 5101");
            Enfileirar("SELECTPRECO", "PCPRODUT WHERE CODPROD = 5101");
            Enfileirar("SELECTESTOQUE", "PCPRODUT WHERE CODPROD = 5101");
            Enfileirar("SELECTCLIENTE", "PCCLIENT WHERE CODCLI = 5101");
            Enfileirar("SELECTLIMITE", "PCCLIENT WHERE CODCLI = 5101");
            Enfileirar("SELECTCLIENTE", "PCCLIENT WHERE CODCLI = 5102");
            Enfileirar("SELECTPEDIDO", "PCPEDCTEMP WHERE NUMPED = 5102");
            Enfileirar("SELECTESTOQUE", "PCPRODUT WHERE CODPROD = 5201", "52");
            Enfileirar("SELECTPEDIDO", "PCPEDCTEMP WHERE NUMPED = 5201", "52");

            // Climbs five folders from the test output directory to reach the service's Debug
            // net48 build, which must already be built.
            string servico = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "IntegradoraServico", "bin", "Debug", "net48", "IntegradoraServico.exe");
            // Output is redirected and read asynchronously so the child process does not stall on
            // a full output pipe.
            using (Process processo = Process.Start(new ProcessStartInfo("mono", "\"" + servico + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                processo.BeginOutputReadLine();
                var relogio = Stopwatch.StartNew();
                // Polls every 200 ms. It stops once branches 51 and 52 are down to their two
                // leftovers and both refusals are logged (the CNPJ 000 client and the braces
                // message for order 5201), or after 90 seconds, or when the service exits.
                while ((Banco.Contar("PCECOMMERCEFENREVANFILA", "CODFILIAL IN ('51', '52')") > 2 || Banco.Contar("PCECOMMERCEFENREVANLOG", "MENSAGEM LIKE '%cliente CNPJ 000 -%'") == 0
                        || Banco.Contar("PCECOMMERCEFENREVANLOG", "METODO = 'PosicionarPedido' AND MENSAGEM LIKE '%{5201}%'") == 0)
                       && relogio.Elapsed.TotalSeconds < 90 && !processo.HasExited)
                    Thread.Sleep(200);

                // Vivo is read before the kill, so it records whether the service stayed up on its
                // own.
                Vivo = !processo.HasExited;
                if (Vivo)
                    processo.Kill();
            }

            // Fetched after the service stops, so the page holds everything sent in this run.
            Loja = new WebClient().DownloadString(Url);
        }

        /// <summary>
        /// Queues the ROWID of each row that the FROM text selects, stamped with SYSDATE. rowidDe
        /// is appended after FROM, so it must name a table and a condition. The branch defaults to
        /// 51.
        /// </summary>
        private static void Enfileirar(string tabela, string rowidDe, string filial = "51")
        {
            Banco.Executar("INSERT INTO PCECOMMERCEFENREVANFILA (CODFILIAL, TABELA, ID, DTINCLUSAO) SELECT '" + filial + "', '" + tabela + "', ROWID, SYSDATE FROM " + rowidDe);
        }

        private static void Recusar(HttpListener recusa)
        {
            // Answers each request, whatever it contains, with HTTP 500 and a SOAP fault whose
            // text carries the order number in braces. GetContext blocks between requests, and the
            // loop ends only when the listener stops.
            while (recusa.IsListening)
            {
                HttpListenerContext contexto = recusa.GetContext();
                byte[] falha = System.Text.Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                    + "<faultcode>soap:Server</faultcode><faultstring>Pedido {5201} sem cadastro</faultstring></soap:Fault></soap:Body></soap:Envelope>");
                contexto.Response.StatusCode = 500;
                contexto.Response.ContentType = "text/xml; charset=utf-8";
                contexto.Response.OutputStream.Write(falha, 0, falha.Length);
                contexto.Response.Close();
            }
        }
    }

    public class EnviarTests : IClassFixture<EnvioDaFilial51>
    {
        private readonly string loja;
        private readonly bool vivo;

        /// <summary>
        /// xUnit builds the fixture once and hands the same instance to every test in the class, so
        /// the whole send run happens only once.
        /// </summary>
        public EnviarTests(EnvioDaFilial51 envio)
        {
            loja = envio.Loja;
            vivo = envio.Vivo;
        }

        /// <summary>
        /// Counts queue rows of this kind whose ID is the ROWID selected by the FROM text. 0 means
        /// the row was sent and removed; 1 means it stayed. The subquery must select exactly one
        /// row.
        /// </summary>
        private static int NaFila(string tabela, string id)
        {
            return Banco.Contar("PCECOMMERCEFENREVANFILA", "TABELA = '" + tabela + "' AND ID = (SELECT ROWID FROM " + id + ")");
        }

        [Fact]
        public void PosicaoDoPedidoChegaAoRastreamento()
        {
            // Order 5101 has position L, and it reaches tracking as point MAP.
            Assert.Contains("tracking pedido=5101 ponto=MAP", loja);
            Assert.Equal(0, NaFila("SELECTPEDIDO", "PCPEDCTEMP WHERE NUMPED = 5101"));
        }

        [Fact]
        public void BonificadoCanceladoSaiDaFilaSemCancelarOPedidoNaLoja()
        {
            // Order 5102 has position C and sale condition 5. It must leave the queue without a
            // CAN point ever reaching the store.
            Assert.DoesNotContain("ponto=CAN", loja);
            Assert.Equal(0, NaFila("SELECTPEDIDO", "PCPEDCTEMP WHERE NUMPED = 5102"));
        }

        [Fact]
        public void RecusaDoRastreamentoComChavesFicaNoLogENaFila()
        {
            // Exactly one log row carries the fault text with its braces intact, and the order
            // stays queued.
            Assert.Equal(1, Banco.Contar("PCECOMMERCEFENREVANLOG", "METODO = 'PosicionarPedido' AND MENSAGEM LIKE '%Pedido {5201} sem cadastro%'"));
            Assert.Equal(1, NaFila("SELECTPEDIDO", "PCPEDCTEMP WHERE NUMPED = 5201"));
        }

        [Fact]
        public void SeisPrecosDasTabelasChegamAoSku()
        {
            // The six values checked are PVENDA1 to PVENDA6 seeded for region 51 (10.5 up to 15);
            // PVENDA7's 16 is not among them.
            Assert.Contains("preco sku=7890000005101 ", loja);
            foreach (string preco in new[] { "=10.5", "=11", "=12", "=13", "=14", "=15" })
                Assert.Contains(preco, loja);
            Assert.Equal(0, NaFila("SELECTPRECO", "PCPRODUT WHERE CODPROD = 5101"));
            // After the send the product still appears in SelectPreco.Listar's result.
            Assert.Contains(Integradora.Galvovio.Selects.SelectPreco.Listar(), p => p.Codauxiliar == "7890000005101");
        }

        [Fact]
        public void EstoqueDisponivelDescontaDiasDeGiroEAplicaPercentual()
        {
            // (100 - 10 reserved) - 2 days x 5 a day = 80, at 50% = 40.
            Assert.Contains("sku=7890000005101 quantidade=40", loja);
            Assert.Equal(0, NaFila("SELECTESTOQUE", "PCPRODUT WHERE CODPROD = 5101"));
            // Branch 52 sells by package: the one with no units doesn't stop the others.
            Assert.Contains("estoque loja=52 sku=7890000005201", loja);
        }

        [Fact]
        public void SituacaoDoClienteChegaALoja()
        {
            // The seeded document '12.345.678/0001-51' reaches the store as digits only.
            Assert.Contains("cliente documento=12345678000151 status=APV", loja);
            Assert.Equal(0, NaFila("SELECTCLIENTE", "PCCLIENT WHERE CODCLI = 5101"));
        }

        [Fact]
        public void LimiteDisponivelChegaComoVoucher()
        {
            // 750 is client 5101's LIMCRED of 1000 less the 250 open in PCPREST.
            Assert.Contains("voucher documento=12345678000151 valor=750", loja);
            Assert.Equal(0, NaFila("SELECTLIMITE", "PCCLIENT WHERE CODCLI = 5101"));
        }

        [Fact]
        public void FilaDeFilialSemConfiguracaoNaoDerrubaOServico()
        {
            // Branch 53's price and stock rows have no PCECOMMERCEFENREVAN row, and the service
            // must still be running when the wait ends.
            Assert.True(vivo);
        }

        [Fact]
        public void EnvioRecusadoPelaLojaFicaNaFila()
        {
            // The store refuses client 5102's document '000', so nothing arrives for it and its
            // queue row remains.
            Assert.DoesNotContain("cliente documento=0 ", loja);
            Assert.Equal(1, NaFila("SELECTCLIENTE", "PCCLIENT WHERE CODCLI = 5102"));
        }
    }
}
