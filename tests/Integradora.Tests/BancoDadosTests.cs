/*
 * Exercises the table classes' own persistence against the database. Gravar inserts a row and then
 * updates that same row by its OID. Listar's filter text goes straight into the query, so ROWNUM
 * cuts the rows before ORDER BY sorts them. Excluir deletes by the key columns when no OID is set.
 */
using System;
using System.Linq;
using Integradora.Galvovio.Tabelas;
using Xunit;

namespace Integradora.Tests
{
    public class BancoDadosTests
    {
        [Fact]
        public void GravarInsereEDepoisAtualizaPeloOID()
        {
            // Branch 91 appears only in this test, so the Single below fails if the second Gravar
            // inserts a new row instead of updating the first.
            var cliente = new PCEcommercefenrevancliente { Codfilial = "91", Codcli = 9101, Dtinclusao = new DateTime(2026, 1, 2) };
            Assert.True(cliente.Gravar());
            Assert.False(string.IsNullOrEmpty(cliente.OID));

            cliente.Codcli = 9102;
            Assert.True(cliente.Gravar());

            var gravado = PCEcommercefenrevancliente.Listar("CODFILIAL = '91'").Single();
            Assert.Equal(9102m, gravado.Codcli);
            Assert.Equal(cliente.OID, gravado.OID);
        }

        [Fact]
        public void ListarPegaAsLinhasDoRownumAntesDeOrdenar()
        {
            Banco.Executar("DELETE FROM PCECOMMERCEFENREVANFILA",
                "INSERT INTO PCECOMMERCEFENREVANFILA (CODFILIAL, TABELA, ID, DTINCLUSAO) VALUES ('92', 'SELECTPRECO', 'A', TO_DATE('03/01/2026', 'DD/MM/YYYY'))",
                "INSERT INTO PCECOMMERCEFENREVANFILA (CODFILIAL, TABELA, ID, DTINCLUSAO) VALUES ('92', 'SELECTPRECO', 'B', TO_DATE('02/01/2026', 'DD/MM/YYYY'))",
                "INSERT INTO PCECOMMERCEFENREVANFILA (CODFILIAL, TABELA, ID, DTINCLUSAO) VALUES ('92', 'SELECTPRECO', 'C', TO_DATE('01/01/2026', 'DD/MM/YYYY'))");

            // ROWNUM is applied before ORDER BY, so rows A and B are taken first and then sorted
            // by date, which puts B before A. C is left out even though it is the oldest.
            var fila = PCEcommercefenrevanfila.Listar("ROWNUM <= 2 ORDER BY DTINCLUSAO ASC");

            Assert.Equal(new[] { "B", "A" }, fila.Select(f => f.Id));
            Banco.Executar("DELETE FROM PCECOMMERCEFENREVANFILA");
        }

        [Fact]
        public void ExcluirSemOIDApagaPelasColunasDaChave()
        {
            Banco.Executar("INSERT INTO PCPEDCTEMP (CODFILIAL, NUMPEDCLI, INTEGRADORA, IMPORTADO) VALUES ('93', 'PED-93', 9, 'N')",
                "INSERT INTO PCPEDCTEMP (CODFILIAL, NUMPEDCLI, INTEGRADORA, IMPORTADO) VALUES ('93', 'PED-94', 9, 'N')");

            // With an empty OID the delete has to match on branch, client order number and
            // integration code. The PED-94 row shares the branch and must survive.
            Assert.True(new PCPedctemp { Codfilial = "93", Numpedcli = "PED-93", Integradora = 9, OID = string.Empty }.Excluir());

            Assert.Equal(0, Banco.Contar("PCPEDCTEMP", "NUMPEDCLI = 'PED-93'"));
            Assert.Equal(1, Banco.Contar("PCPEDCTEMP", "NUMPEDCLI = 'PED-94'"));
        }
    }
}
