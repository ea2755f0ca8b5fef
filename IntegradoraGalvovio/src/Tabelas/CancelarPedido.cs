/*
 * Checks and cancels one ERP order inside a single transaction. The order row is read and locked
 * first. A refused case rolls back and returns its message; otherwise the status update and the
 * cancel record are written and committed together. Every outcome, a database error included,
 * comes back as a string instead of an exception.
 */
using System;
using System.Data.OracleClient;

using Integradora.BancoDados;

namespace Integradora.Galvovio.Tabelas
{
    /// <summary>
    /// Cancels an ERP order: PCPEDC gets POSICAO 'C' and the cancel date, and PCNFCAN gets the
    /// cancel date, the motive as given and the employee. The order position query reads POSICAO
    /// and PCNFCAN.MOTIVO from there.
    /// </summary>
    public static class CancelarPedido
    {
        /// <summary>
        /// "OK" when the order was cancelled; otherwise the reason, and nothing is written. An order
        /// that is not found, already invoiced (POSICAO 'F') or already cancelled is not cancelled.
        /// </summary>
        public static string Cancelar(decimal numped, string motivo, decimal matricula)
        {
            try
            {
                Oracle db = new Oracle(OracleObjeto.GetStringConnection());
                using (System.Data.OracleClient.OracleConnection conexao = db.GetConnection())
                {
                    conexao.Open();
                    using (OracleTransaction transacao = conexao.BeginTransaction())
                    {
                        object posicao;
                        using (OracleCommand consulta = conexao.CreateCommand())
                        {
                            consulta.Transaction = transacao;
                            // FOR UPDATE holds the order row until Commit or Rollback, so a second
                            // cancel of the same order waits here and then reads 'C' instead of
                            // writing a second PCNFCAN row.
                            consulta.CommandText = "SELECT POSICAO FROM PCPEDC WHERE NUMPED = :numped FOR UPDATE";
                            consulta.Parameters.AddWithValue("numped", numped);
                            // No row gives null. A row whose POSICAO is NULL gives DBNull, which
                            // Convert.ToString turns into an empty string, so such an order passes
                            // the three checks below and is cancelled.
                            posicao = consulta.ExecuteScalar();
                        }

                        string motivoRecusa = null;
                        if (posicao == null)
                            motivoRecusa = string.Format("Pedido {0} não encontrado.", numped);
                        else if (Convert.ToString(posicao) == "F")
                            motivoRecusa = string.Format("Pedido {0} já faturado.", numped);
                        else if (Convert.ToString(posicao) == "C")
                            motivoRecusa = string.Format("Pedido {0} já cancelado.", numped);

                        if (motivoRecusa != null)
                        {
                            // Rolling back releases the row lock taken by the SELECT before the
                            // refusal is returned.
                            transacao.Rollback();
                            return motivoRecusa;
                        }

                        using (OracleCommand pedido = conexao.CreateCommand())
                        {
                            pedido.Transaction = transacao;
                            pedido.CommandText = "UPDATE PCPEDC SET POSICAO = 'C', DTCANCEL = SYSDATE WHERE NUMPED = :numped";
                            pedido.Parameters.AddWithValue("numped", numped);
                            pedido.ExecuteNonQuery();
                        }

                        using (OracleCommand cancelamento = conexao.CreateCommand())
                        {
                            cancelamento.Transaction = transacao;
                            cancelamento.CommandText = "INSERT INTO PCNFCAN (NUMPED, DATACANC, MOTIVO, CODFUNCCANC) VALUES (:numped, SYSDATE, :motivo, :matricula)";
                            cancelamento.Parameters.AddWithValue("numped", numped);
                            cancelamento.Parameters.AddWithValue("motivo", motivo);
                            cancelamento.Parameters.AddWithValue("matricula", matricula);
                            cancelamento.ExecuteNonQuery();
                        }

                        // Both writes take effect only here; an exception from either command
                        // skips Commit and goes to the catch with nothing committed.
                        transacao.Commit();
                        return "OK";
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers must treat anything but exactly "OK" as a failure; for order 123, a lost
                // connection gives "Erro ao cancelar o pedido 123: " followed by the driver's
                // message.
                return string.Format("Erro ao cancelar o pedido {0}: {1}", numped, ex.Message);
            }
        }
    }
}
