/*
 * Drains a database queue of pending e-commerce updates for orders, prices, stock, customers and
 * credit limits, and pushes each one to the store platform through the shared Controle client.
 * Process first checks that the in-memory list BibliotecaGlobal.RegistrosFila is empty. It then
 * reads a bounded batch of the oldest queue rows, copies them into that list and starts one
 * thread-pool worker per entry type without waiting for them. Each worker reloads the source row
 * named by the entry and sends it with the matching Send method. It deletes the queue row when the
 * send reports success (for prices, stock, customers and limits, also when the source row cannot
 * be loaded) and finally drops the entry from the in-memory list. Rows whose send fails stay in
 * the table for a later Process call, which goes ahead only after every worker of the previous
 * batch has emptied the shared list.
 */
using Integradora.Biblioteca.Dictionaries;
using Integradora.Biblioteca.Tools;
using Integradora.BancoDados;
using Integradora.BelviRix;
using static Integradora.BelviRix.Tipos;
using Integradora.BelviRix.WebServicePedido;
using Integradora.Galvovio.Selects;
using Integradora.Galvovio.Tabelas;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Transactions;

namespace Integradora.Galvovio.BelviRix
{
    /// <summary>
    /// The configuration list and the platform client are created once in the constructor. They are
    /// then reused by every Process call and by every worker thread those calls start, so they are
    /// read from several threads at the same time.
    /// </summary>
    public class Enviar : Comum
    {
        /// <summary>
        /// Win32 call used at the end of Process with -1 for both sizes, which asks Windows to trim
        /// as many pages as possible from the process working set after a batch has been
        /// dispatched.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        private static extern int SetProcessWorkingSetSize(IntPtr process, IntPtr
        minimumWorkingSetSize, IntPtr maximumWorkingSetSize);

        /// <summary>
        /// Single platform client shared by all five worker threads. Every order, price, stock,
        /// customer and limit send goes through this instance.
        /// </summary>
        public Integradora.BelviRix.Controle LojaECommerce { get; set; }
        /// <summary>
        /// Per-branch settings matched by CodFilial in ObterConfiguracaoFilial. Process returns
        /// early when this list is empty, so no batch is read without at least one branch
        /// configured.
        /// </summary>
        public List<Configurador> ListaConfiguracao { get; set; }

        /// <summary>
        /// Acts as the gate for Process. It returns true only when the lock on the shared list is
        /// obtained within 300 ms and the list holds no entries. It returns false when entries from
        /// an earlier batch remain or the lock wait times out.
        /// </summary>
        private bool VerificarTotalFila()
        {
            try
            {
                bool recirsivo = false;
                // The body always leaves on its first pass, either through return or break, so
                // this is one timed lock attempt rather than a retry loop. If the 300 ms wait
                // fails, the body is skipped and control falls through to return false.
                while (Monitor.TryEnter(BibliotecaGlobal.RegistrosFila, 300))
                {
                    try
                    {
                        Logs.Notify($"Quantidade de registros na fila para envio: {BibliotecaGlobal.RegistrosFila.Count}");
                        // An empty list means every worker of the previous batch has run its
                        // finally block for all its entries. Returning from inside the try still
                        // runs the finally, so the lock is released.
                        if (BibliotecaGlobal.RegistrosFila.Count == 0)
                            return true;

                        break;
                    }
                    finally
                    {
                        Monitor.Exit(BibliotecaGlobal.RegistrosFila);
                    }
                }

                // recirsivo is never changed, so reaching this point always yields false: either
                // entries were pending (break) or the lock was not obtained.
                return recirsivo;
            }
            catch (Exception ex)
            {
                Logs.Notify($"Erro ao verificar quantidade de registros na fila para envio: {ex}");

                // Retries by calling itself, and keeps doing so for as long as the check throws,
                // logging each failure first.
                return VerificarTotalFila();
            }
        }
        /// <summary>
        /// Processes SELECTPEDIDO entries on a thread-pool thread. When the web order behind an
        /// entry was split into several orders for the branch, each split order is sent in turn.
        /// Otherwise the single order is sent. The queue row is deleted when a send returns true.
        /// </summary>
        private void EnfileirarPedidos(List<PCEcommercefenrevanfila> lista)
        {
            // The state object is a fresh list filtered from the batch (see the call's last
            // argument), so the worker owns its copy. Clearing it at the end does not touch the
            // caller's list. The method returns as soon as the work item is queued.
            ThreadPool.QueueUserWorkItem(fila =>
            {
                if (fila == null) return;

                foreach (PCEcommercefenrevanfila item in fila as List<PCEcommercefenrevanfila>)
                {
                    try
                    {

                        // config may be null when the branch has no settings. It is still passed
                        // on: the queries receive it, and SendPosicaoPedido logs and returns false
                        // in that case, so the entry is kept.
                        Configurador config = ObterConfiguracaoFilial(item.Codfilial);
                        // Lists all orders of this branch sharing the web order number of the
                        // pcpedctemp row whose ROWID is item.Id. When that ROWID is not found, the
                        // subquery yields no number and no orders match.
                        List<SelectPedido> pedidos = VerificaQuantidadePedido(item.Codfilial, item.Id, config);
                        // More than one order means a split web order and takes the per-order
                        // loop. Zero, one or a null result falls to the single-order path below.
                        if (pedidos != null && pedidos.Count() > 1)
                        {
                            try
                            {
                                // countItem counts loaded orders and lastItem is the list size.
                                // The two are compared to flag the final order of the split.
                                int countItem = 0;
                                int lastItem = pedidos.Count;
                                foreach (SelectPedido registroLista in pedidos)
                                {
                                    bool PodeApagarRegistro = false;
                                    // Each split order is reloaded by its own OID and branch.
                                    // ValorTexto doubles single quotes so values stay inside the
                                    // SQL literals.
                                    string filtro = $"OID = '{ValorTexto(registroLista.OID)}' AND CODFILIAL = '{ValorTexto(registroLista.Codfilial)}'";
                                    // CreateClasse builds the record for the table named in the
                                    // entry from the filter. It returns null when no row matches,
                                    // in which case no send happens and PodeApagarRegistro stays
                                    // false.
                                    object registro = PCEcommercefenrevanfila.CreateClasse(item.Tabela, filtro, config);
                                    if(registro != null)
                                    {
                                        bool segundoPedido = false;
                                        //esse if verifica se é o segundo pedido, se caso for envia um pedido FAT em em posição ecommerce.
                                        if ((countItem += 1) == lastItem)
                                        {
                                            segundoPedido = true;
                                        }
                                        // Payment validation is requested and the entry's
                                        // Observacao, when not empty, replaces the order's
                                        // position before sending.
                                        PodeApagarRegistro = SendPosicaoPedido((SelectPedido)registro, registroLista.Codfilial, segundoPedido, true, item.Observacao);
                                    }
                                    // Each removal runs in its own transaction. A failure here
                                    // affects only this split order's removal and does not stop
                                    // the loop.
                                    using (CommittableTransaction transacao = new CommittableTransaction())
                                    {
                                        try
                                        {
                                            GerarLog(
                                             "Process",
                                                $"Registro {(registro as SelectPedido).Numpedrca} marcado para remoção da fila de envio: {PodeApagarRegistro}"
                                            );

                                            // Removal targets the queue entry item, not the split
                                            // order, so the first split order whose send succeeds
                                            // deletes the entry for the whole group.
                                            if (PodeApagarRegistro)
                                            {
                                                GerarLog("Process", $"Removendo registro '{item.Tabela}'");

                                                PCEcommercefenrevanfila.Remove(item);
                                            }

                                            transacao.Commit();
                                        }
                                        catch (Exception ex)
                                        {
                                            // Both the original error and any rollback error are
                                            // only logged. Nothing escapes, so the next split
                                            // order and the finally block still run.
                                            try
                                            {
                                                transacao.Rollback();

                                                GerarLog("ThreadSendPosicaoPedido1", $"EC-00000: {ex}");
                                            }
                                            catch (Exception ex2)
                                            {
                                                GerarLog("ThreadSendPosicaoPedido1", $"EC-00000: {ex2}");
                                            }
                                        }
                                    }


                                }

                            }
                            catch (Exception ex)
                            {
                                // Any error in the split loop stops the remaining split orders for
                                // this entry. The entry stays in the table and is retried with a
                                // later batch.
                                GerarLog("ThreadSendPosicaoPedido", $"EC-00000: {ex}");
                            }
                        }
                        else
                        {
                            try
                            {
                                bool PodeApagarRegistro = false;
                                // In the single-order path the entry's own Id is used as the OID
                                // of the order row.
                                string filtro = $"OID = '{ValorTexto(item.Id)}' AND CODFILIAL = '{ValorTexto(item.Codfilial)}'";

                                object registro = PCEcommercefenrevanfila.CreateClasse(item.Tabela, filtro, config);

                                if (registro != null)
                                {
                                    // segundoPedido is always true here, so an NFS send may be
                                    // followed by the FAT status when no other order of the web
                                    // order blocks it.
                                    PodeApagarRegistro = SendPosicaoPedido((SelectPedido)registro, item.Codfilial, true, true, item.Observacao);
                                }

                                // Same removal pattern as in the split path. When the row could
                                // not be loaded, PodeApagarRegistro is false and the order entry
                                // is kept.
                                using (CommittableTransaction transacao = new CommittableTransaction())
                                {
                                    try
                                    {
                                        if (PodeApagarRegistro)
                                        {
                                            GerarLog("Process", $"Removendo registro '{item.Tabela}'");

                                            PCEcommercefenrevanfila.Remove(item);
                                        }

                                        transacao.Commit();
                                    }
                                    catch (Exception ex)
                                    {
                                        try
                                        {
                                            transacao.Rollback();

                                            GerarLog("ThreadSendPosicaoPedido", $"EC-00000: {ex}");
                                        }
                                        catch (Exception ex2)
                                        {
                                            GerarLog("ThreadSendPosicaoPedido", $"EC-00000: {ex2}");
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                GerarLog("ThreadSendPosicaoPedido", $"EC-00000: {ex}");
                            }
                        }


                    }
                    finally
                    {
                        try
                        {
                            // Runs for every entry, whether its send succeeded, failed or threw,
                            // so the shared list shrinks as the worker goes. The removal is one
                            // 300 ms lock attempt; if it times out, the entry stays in the shared
                            // list and the next VerificarTotalFila sees it as pending.
                            while (Monitor.TryEnter(BibliotecaGlobal.RegistrosFila, 300))
                            {
                                try
                                {
                                    BibliotecaGlobal.RegistrosFila.Remove(item);
                                    break;
                                }
                                finally
                                {
                                    Monitor.Exit(BibliotecaGlobal.RegistrosFila);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            GerarLog("ThreadSendPosicaoPedido", $"EC-00000: {ex}");
                        }
                    }
                }

                (fila as List<PCEcommercefenrevanfila>).Clear();
                // Requests a full collection after the worker's list has been cleared, at the end
                // of each worker.
                GC.Collect();
            }, lista.FindAll(i => i.Tabela.Equals("SELECTPEDIDO")).ToList());
        }
        /// <summary>
        /// Processes SELECTPRECO entries on a thread-pool thread. It reloads the price row, sends
        /// it with SendPreco (possibly preceded by a zero-price send for a pack code), and deletes
        /// the queue row on success or when no row matches.
        /// </summary>
        private void EnfileirarPrecos(List<PCEcommercefenrevanfila> lista)
        {
            ThreadPool.QueueUserWorkItem(fila =>
            {
                if (fila == null) return;

                foreach (PCEcommercefenrevanfila item in fila as List<PCEcommercefenrevanfila>)
                {
                    try
                    {
                        Configurador config = ObterConfiguracaoFilial(item.Codfilial);

                        // NVL turns a null CODFILIAL into '99', so the filter matches rows of the
                        // entry's branch, rows with no branch and rows whose branch is '99'.
                        string filtro = $"OID = '{ValorTexto(item.Id)}' AND (NVL(CODFILIAL, '99') = '{ValorTexto(item.Codfilial)}' OR NVL(CODFILIAL, '99') = '99')";

                        bool enviouUnitario = false;
                        bool apagaRegistro = false;

                        // Packaging-sales branches narrow the row chosen, based on what Observacao
                        // carries. Without config or with the flag off, the filter stays as built
                        // above.
                        if (config != null && config.VendasPorEmbalagem)
                        {
                            List<string> codAuxEnvioPrincipal = new List<string>();
                            //ATUALIZAMOS O PRODUTO PRINCIPAL
                            if (item.Observacao != null)
                            {

                                // Example: Observacao "789;N" splits into ["789", "N"]. A null
                                // Observacao leaves the list empty, and a value without ';' gives
                                // one element.
                                codAuxEnvioPrincipal = item.Observacao.Split(';').ToList();

                            }

                            // Two or more parts select the first part as the auxiliary code. With
                            // fewer, the query is limited to products flagged 'S' in either
                            // USAECOMMERCEFENREVAN column of the joined table aliased A.
                            if (codAuxEnvioPrincipal.Count >= 2)
                            {
                                Logs.Notify("Usa embalagem e mandou parametro N");
                                filtro += $" AND CODAUXILIAR = '{ValorTexto(codAuxEnvioPrincipal[0])}'";
                                // Marks that the entry already names a specific code, which
                                // suppresses the extra pack-unit send further down.
                                enviouUnitario = true;
                            }
                            else
                            {

                                Logs.Notify("Usa embalagem e não mandou parametro N na observação");
                                // The '{'S'}' holes interpolate the char 'S', so the SQL reads
                                // USAECOMMERCEFENREVAN = 'S' and USAECOMMERCEFENREVANEMB = 'S'.
                                filtro += $" AND (A.USAECOMMERCEFENREVAN = '{'S'}' OR A.USAECOMMERCEFENREVANEMB = '{'S'}')";

                            }
                        }



                        object registro = PCEcommercefenrevanfila.CreateClasse(item.Tabela, filtro, config);

                        // No matching price row means there is nothing left to publish, so the
                        // queue entry is deleted without a send.
                        if (registro == null)
                        {
                            apagaRegistro = true;
                        }
                        else
                        {
                            try
                            {
                                SelectPreco registroPreco = (SelectPreco)registro;
                                // When the product is flagged 'S' and the entry carries an
                                // Observacao that was not already used as a code, a copy is first
                                // sent under the Observacao value as its auxiliary code.
                                if (registroPreco.Usaecommercefenrevan == "S" && item.Observacao != null && !enviouUnitario)
                                {
                                    // The copy gets flag "N", so SendPreco takes its zero-price
                                    // path for that code. The original record is left unchanged.
                                    SelectPreco registroPrecoPackUnidade = OracleObjeto.Clone<SelectPreco>(registroPreco);
                                    registroPrecoPackUnidade.Codauxiliar = item.Observacao;
                                    registroPrecoPackUnidade.Usaecommercefenrevan = "N";
                                    apagaRegistro = SendPreco(registroPrecoPackUnidade, item.Codfilial);
                                }
                                // This result overwrites the one from the copy, so only the main
                                // record's send decides whether the queue entry is deleted.
                                apagaRegistro = SendPreco(registroPreco, item.Codfilial);


                            }
                            catch (Exception ex)
                            {
                                // A failed cast or send leaves apagaRegistro false, so the entry
                                // stays in the table for a later batch.
                                GerarLog("ThreadSendPreco", $"EC-00000: {ex}");
                            }
                        }

                        // Deletion runs in its own transaction. Errors are logged and swallowed so
                        // the loop and the finally block continue.
                        using (CommittableTransaction transacao = new CommittableTransaction())
                        {
                            try
                            {
                                if (apagaRegistro)
                                {
                                    GerarLog("Process", $"Removendo registro '{item.Tabela}'");

                                    PCEcommercefenrevanfila.Remove(item);
                                }

                                transacao.Commit();
                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    transacao.Rollback();

                                    GerarLog("ThreadSendPreco", $"EC-00000: {ex}");
                                }
                                catch (Exception ex2)
                                {
                                    GerarLog("ThreadSendPreco", $"EC-00000: {ex2}");
                                }
                            }
                        }
                    }
                    finally
                    {
                        try
                        {
                            // Same single timed attempt to drop the entry from the shared list as
                            // in the order worker. It runs even when the send threw.
                            while (Monitor.TryEnter(BibliotecaGlobal.RegistrosFila, 300))
                            {
                                try
                                {
                                    BibliotecaGlobal.RegistrosFila.Remove(item);
                                    break;
                                }
                                finally
                                {
                                    Monitor.Exit(BibliotecaGlobal.RegistrosFila);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            GerarLog("ThreadSendPreco", $"EC-00000: {ex}");
                        }
                    }
                }

                (fila as List<PCEcommercefenrevanfila>).Clear();
                // Collection requested after the worker's private list is cleared.
                GC.Collect();
            }, lista.FindAll(i => i.Tabela.Equals("SELECTPRECO")).ToList());
        }
        /// <summary>
        /// Processes SELECTESTOQUE entries with the same filter, packaging and pack-unit rules as
        /// the price worker, sending through SendEstoque instead of SendPreco.
        /// </summary>
        private void EnfileirarEstoques(List<PCEcommercefenrevanfila> lista)
        {
            ThreadPool.QueueUserWorkItem(fila =>
            {
                if (fila == null) return;

                foreach (PCEcommercefenrevanfila item in fila as List<PCEcommercefenrevanfila>)
                {
                    try
                    {
                        Configurador config = ObterConfiguracaoFilial(item.Codfilial);

                        // Same NVL filter as for prices: branch rows, branchless rows and '99'
                        // rows all match.
                        string filtro = $"OID = '{ValorTexto(item.Id)}' AND (NVL(CODFILIAL, '99') = '{ValorTexto(item.Codfilial)}' OR NVL(CODFILIAL, '99') = '99')";
                        bool enviouUnitario = false;
                        bool apagarRegistro = false;



                        // Packaging branches either pin the first ';'-separated part of Observacao
                        // as CODAUXILIAR or limit the query to rows flagged 'S'.
                        if (config != null && config.VendasPorEmbalagem)
                        {
                            List<string> codAuxEnvioPrincipal = new List<string>();
                            //ATUALIZAMOS O PRODUTO PRINCIPAL
                            if (item.Observacao != null)
                            {

                                codAuxEnvioPrincipal = item.Observacao.Split(';').ToList();

                            }

                            if (codAuxEnvioPrincipal.Count >= 2)
                            {
                                Logs.Notify("Usa embalagem e mandou parametro N");
                                filtro += $" AND CODAUXILIAR = '{ValorTexto(codAuxEnvioPrincipal[0])}'";
                                enviouUnitario = true;
                            }
                            else
                            {

                                Logs.Notify("Usa embalagem e não mandou parametro N na observação");
                                filtro += $@" AND (A.USAECOMMERCEFENREVAN = '{'S'}'
                                OR A.USAECOMMERCEFENREVANEMB = '{'S'}')";

                            }
                        }

                        // A null result marks the entry for deletion without any send.
                        object registro = PCEcommercefenrevanfila.CreateClasse(item.Tabela, filtro, config);

                        if (registro == null)
                        {
                            apagarRegistro = true;
                        }
                        else
                        {
                            try
                            {
                                SelectEstoque registroEstoque = (SelectEstoque)registro;
                                // The pack-unit copy gets Observacao as its code and flag "N",
                                // which makes SendEstoque send quantity zero for that code.
                                if (registroEstoque.Usaecommercefenrevan == "S" && item.Observacao != null && !enviouUnitario)
                                {
                                    SelectEstoque registroEstoquePackUnidade = OracleObjeto.Clone<SelectEstoque>(registroEstoque);
                                    registroEstoquePackUnidade.Codauxiliar = item.Observacao;
                                    registroEstoquePackUnidade.Usaecommercefenrevan = "N";
                                    apagarRegistro = SendEstoque(registroEstoquePackUnidade, item.Codfilial);
                                }
                                // Only this result is kept in apagarRegistro, so the copy's
                                // outcome never decides deletion.
                                apagarRegistro = SendEstoque(registroEstoque, item.Codfilial);


                            }
                            catch (Exception ex)
                            {
                                // Errors keep the entry in the table for a later batch.
                                GerarLog("ThreadSendEstoque", $"EC-00000: {ex}");
                            }
                        }

                        using (CommittableTransaction transacao = new CommittableTransaction())
                        {
                            try
                            {
                                if (apagarRegistro)
                                {
                                    GerarLog("Process", $"Removendo registro '{item.Tabela}'");

                                    PCEcommercefenrevanfila.Remove(item);
                                }

                                transacao.Commit();
                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    transacao.Rollback();

                                    GerarLog("ThreadSendEstoque", $"EC-00000: {ex}");
                                }
                                catch (Exception ex2)
                                {
                                    GerarLog("ThreadSendEstoque", $"EC-00000: {ex2}");
                                }
                            }
                        }
                    }
                    finally
                    {
                        try
                        {
                            while (Monitor.TryEnter(BibliotecaGlobal.RegistrosFila, 300))
                            {
                                try
                                {
                                    BibliotecaGlobal.RegistrosFila.Remove(item);
                                    break;
                                }
                                finally
                                {
                                    Monitor.Exit(BibliotecaGlobal.RegistrosFila);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            GerarLog("ThreadSendEstoque", $"EC-00000: {ex}");
                        }
                    }
                }

                (fila as List<PCEcommercefenrevanfila>).Clear();
                GC.Collect();
            }, lista.FindAll(i => i.Tabela.Equals("SELECTESTOQUE")).ToList());
        }
        /// <summary>
        /// Processes SELECTCLIENTE entries. A missing customer row deletes the entry. Otherwise the
        /// customer status is sent and the entry is deleted when the platform accepts it.
        /// </summary>
        private void EnfileirarClientes(List<PCEcommercefenrevanfila> lista)
        {
            ThreadPool.QueueUserWorkItem(fila =>
            {
                if (fila == null) return;

                foreach (PCEcommercefenrevanfila item in fila as List<PCEcommercefenrevanfila>)
                {
                    try
                    {
                        Configurador config = ObterConfiguracaoFilial(item.Codfilial);

                        // Customers are matched on OID and the exact branch, without the NVL
                        // fallback used for prices and stock.
                        string filtro = $"OID = '{ValorTexto(item.Id)}' AND CODFILIAL = '{ValorTexto(item.Codfilial)}'";
                        object registro = PCEcommercefenrevanfila.CreateClasse(item.Tabela, filtro, config);
                        bool apagaRegistro;
                        if (registro == null)
                        {

                            apagaRegistro = true;
                            using (CommittableTransaction transacao = new CommittableTransaction())
                            {
                                try
                                {
                                    // apagaRegistro was just set to true, so in this branch the
                                    // entry is always removed.
                                    if (apagaRegistro)
                                    {
                                        GerarLog("Process", $"Removendo registro '{item.Tabela}'");

                                        PCEcommercefenrevanfila.Remove(item);
                                    }

                                    transacao.Commit();
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        transacao.Rollback();

                                        GerarLog("Process", $"EC-00000: {ex}");
                                    }
                                    catch (Exception ex2)
                                    {
                                        GerarLog("ThreadSendCliente", $"EC-00000: {ex2}");
                                    }
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // SendCliente looks up the branch configuration again by the
                                // entry's branch and returns true only for an accepted reply.
                                apagaRegistro = SendCliente((SelectCliente)registro, item.Codfilial);
                                using (CommittableTransaction transacao = new CommittableTransaction())
                                {
                                    try
                                    {
                                        if (apagaRegistro)
                                        {
                                            GerarLog("Process", $"Removendo registro '{item.Tabela}'");

                                            PCEcommercefenrevanfila.Remove(item);
                                        }

                                        transacao.Commit();
                                    }
                                    catch (Exception ex)
                                    {
                                        try
                                        {
                                            transacao.Rollback();

                                            GerarLog("Process", $"EC-00000: {ex}");
                                        }
                                        catch (Exception ex2)
                                        {
                                            GerarLog("ThreadSendCliente", $"EC-00000: {ex2}");
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                                // Errors from the send or the transaction setup keep the entry,
                                // and the finally block still drops it from the shared list.
                                GerarLog("ThreadSendCliente", $"EC-00000: {ex}");
                            }


                        }
                    }
                    finally
                    {
                        try
                        {
                            while (Monitor.TryEnter(BibliotecaGlobal.RegistrosFila, 300))
                            {
                                try
                                {
                                    BibliotecaGlobal.RegistrosFila.Remove(item);
                                    break;
                                }
                                finally
                                {
                                    Monitor.Exit(BibliotecaGlobal.RegistrosFila);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            GerarLog("ThreadSendCliente", $"EC-00000: {ex}");
                        }
                    }
                }

                (fila as List<PCEcommercefenrevanfila>).Clear();
                GC.Collect();
            }, lista.FindAll(i => i.Tabela.Equals("SELECTCLIENTE")).ToList());
        }
        /// <summary>
        /// Processes SELECTLIMITE entries, sending the customer's credit balance and deleting the
        /// entry on success or when no row matches.
        /// </summary>
        private void EnfileirarLimites(List<PCEcommercefenrevanfila> lista)
        {
            ThreadPool.QueueUserWorkItem(fila =>
            {
                if (fila == null) return;

                foreach (PCEcommercefenrevanfila item in fila as List<PCEcommercefenrevanfila>)
                {
                    try
                    {
                        Configurador config = ObterConfiguracaoFilial(item.Codfilial);
                        // A missing configuration is only logged. The row is still queried, and if
                        // it exists, SendLimite returns false and the entry is kept; if not, the
                        // entry is deleted.
                        if (config == null)
                        {
                            GerarLog("SendLimite", $"EC-00100: Não encontrado configuração para filial: {item.Codfilial}");
                        }

                        string filtro = $"OID = '{ValorTexto(item.Id)}' AND CODFILIAL = '{ValorTexto(item.Codfilial)}'";
                        object registro = PCEcommercefenrevanfila.CreateClasse(item.Tabela, filtro, config);
                        bool apagaRegistro;
                        if (registro == null)
                        {

                            apagaRegistro = true;
                            using (CommittableTransaction transacao = new CommittableTransaction())
                            {
                                try
                                {
                                    if (apagaRegistro)
                                    {
                                        GerarLog("Process", $"Removendo registro '{item.Tabela}'");

                                        PCEcommercefenrevanfila.Remove(item);
                                    }

                                    transacao.Commit();
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        transacao.Rollback();

                                        GerarLog("ThreadSendLimite", $"EC-00000: {ex}");
                                    }
                                    catch (Exception ex2)
                                    {
                                        GerarLog("ThreadSendLimite", $"EC-00000: {ex2}");
                                    }
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // SendLimite receives the config directly instead of looking it up
                                // by branch.
                                apagaRegistro = SendLimite((SelectLimite)registro, config);
                                using (CommittableTransaction transacao = new CommittableTransaction())
                                {
                                    try
                                    {
                                        if (apagaRegistro)
                                        {
                                            GerarLog("Process", $"Removendo registro '{item.Tabela}'");

                                            PCEcommercefenrevanfila.Remove(item);
                                        }

                                        transacao.Commit();
                                    }
                                    catch (Exception ex)
                                    {
                                        try
                                        {
                                            transacao.Rollback();

                                            GerarLog("ThreadSendLimite", $"EC-00000: {ex}");
                                        }
                                        catch (Exception ex2)
                                        {
                                            GerarLog("ThreadSendLimite", $"EC-00000: {ex2}");
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                                GerarLog("ThreadSendLimite", $"EC-00000: {ex}");
                            }


                        }
                    }
                    finally
                    {
                        try
                        {
                            while (Monitor.TryEnter(BibliotecaGlobal.RegistrosFila, 300))
                            {
                                try
                                {
                                    BibliotecaGlobal.RegistrosFila.Remove(item);
                                    break;
                                }
                                finally
                                {
                                    Monitor.Exit(BibliotecaGlobal.RegistrosFila);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            GerarLog("ThreadSendLimite", $"EC-00000: {ex}");
                        }
                    }
                }

                (fila as List<PCEcommercefenrevanfila>).Clear();
                GC.Collect();
            }, lista.FindAll(i => i.Tabela.Equals("SELECTLIMITE")).ToList());
        }
        /// <summary>
        /// Registers the whole batch in the shared list so VerificarTotalFila sees it as pending
        /// until the workers remove each entry.
        /// </summary>
        private void InformarRegistrosFila(List<PCEcommercefenrevanfila> lista)
        {
            try
            {
                if (lista == null) return;

                // One 300 ms lock attempt. If it times out, nothing is added, and the workers'
                // later Remove calls then find nothing to remove.
                while (Monitor.TryEnter(BibliotecaGlobal.RegistrosFila, 300))
                {
                    try
                    {
                        BibliotecaGlobal.RegistrosFila.AddRange(lista);
                        break;
                    }
                    finally
                    {
                        Monitor.Exit(BibliotecaGlobal.RegistrosFila);
                    }
                }
            }
            catch (Exception ex)
            {
                GerarLog("Process", $"EC-00000: {ex}");
            }
        }

        /// <summary>
        /// Loads the branch configurations once and creates the single platform client. Both are
        /// kept for the life of the instance.
        /// </summary>
        public Enviar() : base()
        {
            ListaConfiguracao = CarregarConfiguracoes();
            LojaECommerce = new Integradora.BelviRix.Controle();
        }

        /// <summary>
        /// Runs one dispatch cycle. It returns immediately if an earlier batch is still in flight
        /// or no branch is configured. Otherwise it hands the batch to five background workers and
        /// returns without waiting for them.
        /// </summary>
        public void Process()
        {
            // Prevents overlapping batches: the same queue rows would otherwise be read again
            // while earlier workers are still sending them.
            if (!VerificarTotalFila())
                return;

            Logs.Notify("Listando parâmetros...");

            if (ListaConfiguracao.Count() == 0)
                return;

            Logs.Notify("Obtendo lista de registros na fila...");

            // Takes the oldest entries first, up to the configured batch size. Oracle ROWNUM is
            // applied before ORDER BY, so the rows are sorted in a subquery before the limit.
            List<PCEcommercefenrevanfila> lista = PCEcommercefenrevanfila.Listar($"ROWID IN (SELECT RID FROM (SELECT ROWID RID FROM PCECOMMERCEFENREVANFILA ORDER BY DTINCLUSAO ASC) F WHERE ROWNUM <= {Settings.QuantidadeRegistroEnviar()}) ORDER BY DTINCLUSAO ASC");

            // The per-type lists below are only counted and logged. Each Enfileirar method filters
            // the full batch again by Tabela.
            Logs.Notify($"{lista.Count} registros obtidos.");

            List<PCEcommercefenrevanfila> listaPedidos = lista.Where(i => i.Tabela.Equals("SELECTPEDIDO")).ToList();

            Logs.Notify($"{listaPedidos.Count} pedidos obtidos.");

            List<PCEcommercefenrevanfila> listaPrecos = lista.Where(i => i.Tabela.Equals("SELECTPRECO")).ToList();

            Logs.Notify($"{listaPrecos.Count} precos obtidos.");

            List<PCEcommercefenrevanfila> listaEstoques = lista.Where(i => i.Tabela.Equals("SELECTESTOQUE")).ToList();

            Logs.Notify($"{listaEstoques.Count} estoques obtidos.");

            List<PCEcommercefenrevanfila> listaClientes = lista.Where(i => i.Tabela.Equals("SELECTCLIENTE")).ToList();

            Logs.Notify($"{listaClientes.Count} clientes obtidos.");

            List<PCEcommercefenrevanfila> listaLimites = lista.Where(i => i.Tabela.Equals("SELECTLIMITE")).ToList();

            Logs.Notify($"{listaLimites.Count} limites obtidos.");

            if (lista != null)
            {
                // The batch must be in the shared list before any worker starts. Otherwise a fast
                // worker could run its Remove first, leaving an entry that would keep
                // VerificarTotalFila false for every later call.
                InformarRegistrosFila(lista);

                // Each call queues its own worker and returns at once, so the five entry types are
                // sent in parallel.
                EnfileirarPedidos(lista);

                EnfileirarPrecos(lista);

                EnfileirarEstoques(lista);

                EnfileirarClientes(lista);

                EnfileirarLimites(lista);
            }
            else
            {
                Logs.Notify("Lista vazia...");
            }
            // Forces a collection and waits for finalizers so that freed memory is released before
            // the working set is trimmed.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // The trim is only attempted on Windows NT platforms, where the kernel32 entry point
            // exists.
            if (Environment.OSVersion.Platform ==
            PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle,
                (IntPtr)(-1), (IntPtr)(-1));
            }
        }
        private static void extrairDadosDaObservacao(PCEcommercefenrevanfila item)
        {
            // Separar a observação em pares de chave-valor
            Dictionary<string, string> partes = item.Observacao
                .Split(';')
                .Select(part => part.Split('='))
                .Where(part => part.Length == 2)
                .ToDictionary(sp => sp[0], sp => sp[1]);

        }
        /// <summary>
        /// Sends an order position to the store. The return value decides whether the queue entry
        /// is removed: true for a null record or CANB, false when the branch has no configuration,
        /// otherwise the platform's reply to the main status post.
        /// </summary>
        public bool SendPosicaoPedido(SelectPedido registro, string codFilial, bool segundoPedido, bool validarFormaPagamento, string Observacao)
        {
            // A null record counts as done, so the caller deletes the queue entry.
            if (registro == null)
                return true;

            bool resultado = false;

            // Orders in position CANB are not sent; returning true deletes the entry.
            if (registro.Posicaoecommerce.Equals("CANB"))
                return true;

            // A non-empty Observacao from the queue entry overrides the order's stored position,
            // which then drives the status sent and the NFS and CAN branches below.
            if (!String.IsNullOrEmpty(Observacao))
                registro.Posicaoecommerce = Observacao;

            if (validarFormaPagamento)
            {
                List<string> filtroPosicao = new List<string>() { "MAP", "MNA" };
                if (filtroPosicao.Where(a => a.Contains(registro.Posicaoecommerce)).Count() > 0)
                {
                    List<string> filtroTipoPagamento = new List<string>() { "AV", "CC", "TR", "X" };
                    if (filtroTipoPagamento.Where(a => a.Contains(registro.Tipopagamento)).Count() > 0)
                    {
                        resultado = false;
                    }
                }
            }

            try
            {
                // The branch is looked up by the codFilial argument, not by the order record's own
                // branch.
                Configurador config = ObterConfiguracaoFilial(codFilial);
                StatusPedido siglaStatus;
                if (config != null)
                {
                    siglaStatus = Tipos.ObterSiglaStatusPedido(registro.Posicaoecommerce);
                    var invInfo = new InvoiceInfo();
                    // One slot per order item. It is filled only in the NFS path when the order
                    // has a NUMPED; in other cases it stays empty.
                    var statusArray = new SkuDeliveryTracking[Convert.ToInt32(registro.Numitens)];

                    // Invoice data is filled only for orders with a positive NUMPED. Otherwise
                    // invInfo is sent with default values.
                    if (registro.Numped > 0)
                    {
                        invInfo.invoiceEletronicKey = registro.Chavenfe;
                        invInfo.invoiceEmissionDate = registro.Dthoranfe;
                        invInfo.invoiceEmissionDateSpecified = true;
                        // Example: Numnota 0 and Numpedrca 5501 give invoice number 5501. The
                        // Specified flag is set only when the number is positive.
                        invInfo.invoiceNumber = Convert.ToInt64((registro.Numnota > 0 ? registro.Numnota : registro.Numpedrca));
                        invInfo.invoiceNumberSpecified = (invInfo.invoiceNumber > 0);
                        invInfo.invoiceSerialNumber = registro.Serie;
                        // If the issuer document cannot be converted to a long, the exception
                        // reaches the outer catch and the method returns false.
                        invInfo.issuerDocumentNr = Convert.ToInt64(registro.Cnpj_emissor);
                        invInfo.issuerDocumentNrSpecified = (invInfo.issuerDocumentNr > 0);

                        // Only the NFS position carries per-item delivery data, built from the
                        // order lines.
                        if (registro.Posicaoecommerce == "NFS")
                        {
                            List<PCPedi> listaNumped = PCPedi.Listar($"NUMPED = {registro.Numped}");
                            // With no order lines, the method returns false, so the entry is
                            // retried later.
                            if (!listaNumped.Any())
                            {
                                GerarLog("SendPosicaoPedido", $"Não foram encontrados produtos para o pedido NUMPED = {registro.Numped} com posição ecommerce = {registro.Posicaoecommerce}");
                                return false;
                            }

                            var itemCount = 0;

                            foreach (PCPedi num in listaNumped)
                            {
                                var skuStatus = new SkuDeliveryTracking();

                                string codAuxVenda = num.Codauxiliar.ToString();
                                string codAuxParaEnviar = num.Codauxiliar.ToString();
                                string idKit = String.Empty;
                                decimal fatorConversao = 1;

                                // The product's auxiliary code is used only when the line has
                                // none, and it matters only if the temp-item lookup below fails.
                                if (String.IsNullOrEmpty(codAuxVenda))
                                {
                                    codAuxVenda = PCProdut.Listar($"CODPROD = {num.Codprod}").FirstOrDefault().Codauxiliar.ToString();
                                }

                                try
                                {
                                    // The temp-order item of the same order, product and sequence
                                    // supplies the code to send, the kit id and the conversion
                                    // factor. Any failure here, including no matching row, falls
                                    // back to the sale code, no kit and factor 1.
                                    PCPeditemp pCPeditemp = PCPeditemp.Listar($@"NUMPEDRCA = {registro.Numpedrca} 
                                                                                                    AND CODPROD = {num.Codprod} 
                                                                                                    AND NUMSEQ = {num.Numseq}", config).FirstOrDefault();
                                    codAuxParaEnviar = pCPeditemp.Localizacao;
                                    idKit = pCPeditemp.IDkitproduto;
                                    // A null factor means one sale unit per sent unit.
                                    fatorConversao = pCPeditemp.Fatorconversao == null ? 1 : Convert.ToDecimal(pCPeditemp.Fatorconversao);
                                }
                                catch
                                {
                                    codAuxParaEnviar = codAuxVenda;
                                    idKit = string.Empty;
                                    fatorConversao = 1;
                                }

                                skuStatus.orderId = Convert.ToInt64(registro.Numpedrca);
                                skuStatus.skuId = codAuxParaEnviar;
                                skuStatus.occurrenceDt = invInfo.invoiceEmissionDate;

                                // Quantities are converted into sent units. Example: Qt 24 with
                                // factor 12 gives 2. Convert.ToInt64 of a decimal rounds half to
                                // even, so Qt 10 with factor 4 gives 2.5 and becomes 2.
                                decimal qtPara = num.Qt / fatorConversao;


                                skuStatus.preparedQt = Convert.ToInt64(qtPara);
                                skuStatus.preparedQtSpecified = (skuStatus.preparedQt > 0);
                                // The unit price is scaled by the same factor. Example: Pvenda
                                // 1.25 with factor 12 gives 15.00.
                                skuStatus.unitPrice = Math.Round(num.Pvenda * fatorConversao, 2);

                                // Lines with Bonific "F" are sent with zero unit and total price.
                                if (num.Bonific == "F")
                                {
                                    skuStatus.unitPrice = 0;
                                }

                                skuStatus.unitPriceSpecified = true;
                                // The total is the rounded unit price times the rounded quantity.
                                // Example: 15.00 × 2 = 30.00. totalPriceSpecified is false when
                                // the total is zero, as for "F" lines.
                                skuStatus.totalPrice = Math.Round(skuStatus.unitPrice * skuStatus.preparedQt, 2);

                                if (num.Bonific == "F")
                                {
                                    skuStatus.totalPrice = 0;
                                }

                                skuStatus.totalPriceSpecified = skuStatus.totalPrice > 0;
                                // deliveryId is always sent as zero, with its Specified flag set.
                                skuStatus.deliveryId = 0L;
                                skuStatus.deliveryIdSpecified = true;

                                if (!string.IsNullOrEmpty(idKit))
                                {
                                    skuStatus.kitSkuId = idKit;
                                }


                                // The slots are filled in line order. This assumes the order has
                                // no more lines than Numitens; a larger count throws and the outer
                                // catch returns false.
                                statusArray[itemCount] = skuStatus;
                                itemCount++;
                            }
                        }
                    }
                    
                    if (registro.Posicaoecommerce == "NFS")
                    {
                        try
                        {
                            // The NFS post carries the item array and the current time. Its result
                            // alone becomes the return value, even when a FAT post follows.
                            resultado = LojaECommerce.PosicionarPedido(config, Convert.ToInt64(registro.Numpedrca), siglaStatus, invInfo, statusArray, DateTime.Now);
                            PCEcommercefenrevanlog.GravarLog("Enviar", "SendPosicaoPedido", $"Resposta do envio do pedido NFS: {registro.Numpedrca} - {resultado}");
                            //posição de faturado u
                            bool podeEnviarFAT = varificaSePodeMandarFAT(registro, config);
                            // FAT is posted only for the last order of a split (or a single order)
                            // after a successful NFS post, and only when varificaSePodeMandarFAT
                            // finds no blocking order. The non-short-circuit & still evaluates
                            // every operand.
                            if (segundoPedido & resultado & podeEnviarFAT)
                            {
                                siglaStatus = Tipos.ObterSiglaStatusPedido("FAT");
                                // The FAT post sends no item array and its reply is ignored.
                                LojaECommerce.PosicionarPedido(
                                   config,
                                   Convert.ToInt64(registro.Numpedrca),
                                   siglaStatus,
                                   invInfo,
                                   null,
                                   DateTime.Now);

                            }
                        }
                        catch (Exception ex)
                        {
                            // If the NFS post itself throws, resultado stays false. If the post
                            // succeeded and a later step throws, resultado stays true.
                            GerarLog("SendPosicaoPedido", $@" ### EC-00000: Erro ao enviar posição do pedido {registro.Numpedrca} ### STATUS {Tipos.ObterSiglaStatusPedido(siglaStatus)} :{ex.Message}");
                        }
                    }
                    else
                    {
                        GerarLog("SendPosicaoPedido", $"registro.Posicaoecommerce - {registro.Posicaoecommerce}");
                        // Cancellations are stamped with the cancellation date. All other non-NFS
                        // positions use Dtfecha. None of them sends an item array.
                        if (registro.Posicaoecommerce == "CAN")
                        {
                            GerarLog("SendPosicaoPedido", $"registro.Datacanc - {registro.Datacanc}");
                            resultado = LojaECommerce.PosicionarPedido(config, Convert.ToInt64(registro.Numpedrca), siglaStatus, invInfo, null, registro.Datacanc);
                        }
                        else
                        {
                            resultado = LojaECommerce.PosicionarPedido(config, Convert.ToInt64(registro.Numpedrca), siglaStatus, invInfo, null, registro.Dtfecha);

                        }
                        GerarLog("SendPosicaoPedido", $"Resposta do envio do pedido: {registro.Numpedrca} = {resultado}, com status: {siglaStatus}");
                    }
                }
                else
                {
                    // With no configuration nothing is sent and the entry is kept for a later
                    // batch.
                    siglaStatus = Tipos.ObterSiglaStatusPedido(registro.Posicaoecommerce);
                    GerarLog("SendPosicaoPedido", $@" ### EC-00100: Configuração não encontrado para a filial {codFilial} ,NUMPED {registro.Numpedrca} ### STATUS {Tipos.ObterSiglaStatusPedido(siglaStatus)}");
                    resultado = false;
                }
            }
            catch (Exception ex)
            {
                // The status is recomputed here because siglaStatus in the try block is out of
                // scope.
                StatusPedido siglaStatus = Tipos.ObterSiglaStatusPedido(registro.Posicaoecommerce);
                GerarLog("SendPosicaoPedido", $@" ### EC-00000: Erro ao enviar posição do pedido {registro.Numpedrca} ### STATUS {Tipos.ObterSiglaStatusPedido(siglaStatus)} :{ex.Message}");
                resultado = false;
            }

            return resultado;
        }

        /// <summary>
        /// Returns false when another order of the same web order in the order's branch has POSICAO
        /// other than 'F'. Rows with a null POSICAO do not match the != test in Oracle. A null or
        /// empty result returns true.
        /// </summary>
        private static bool varificaSePodeMandarFAT(SelectPedido registro, Configurador config)
        {
            string filtro = $@"NUMPEDWEB = '{ValorTexto(registro.Numpedweb)}' 
                                                        AND CODFILIAL = '{ValorTexto(registro.Codfilial)}' AND POSICAO != 'F'";
            var retorno = SelectPedido.Listar(filtro, config);
            if (retorno != null && retorno.Count() > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists orders of the branch that share the NUMPEDWEB of the pcpedctemp row addressed by
        /// rowId. The ROWID is read as a quoted literal after quote doubling.
        /// </summary>
        private static List<SelectPedido> VerificaQuantidadePedido(string codfilial, string rowId, Configurador config)
        {
            string filtro = $@"NUMPEDWEB = (SELECT numpedweb FROM pcpedctemp WHERE rowid = '{ValorTexto(rowId)}')   
                                                        AND CODFILIAL = '{ValorTexto(codfilial)}'";
            return SelectPedido.Listar(filtro, config);
        }

        /// <summary>
        /// Returns true when the platform accepts the limit or the customer has no document. It
        /// returns false for a null record or config, a rejected reply or any exception.
        /// </summary>
        private bool SendLimite(SelectLimite registro, Configurador config)
        {
            if (registro == null || config == null)
                return false;

            bool resultado = false;

            // A customer without CNPJ/CPF cannot be sent, so the entry is marked for deletion
            // without a call.
            if (String.IsNullOrEmpty(registro.Cnpj_cpf))
            {
                resultado = true;
            }
            else
            {
                try
                {
                    // The balance field Vlsaldolimite is sent as the limit value for the document.
                    bool limiteResult = LojaECommerce.LimiteCredito(config, registro.Cnpj_cpf, registro.Vlsaldolimite);

                    GerarLog("SendLimite", $"Resposta do envio do limite de crédito do cliente CNPJ {registro.Cnpj_cpf} - {limiteResult}");

                    if (limiteResult)
                    {
                        resultado = true;
                    }

                }
                catch (Exception ex)
                {
                    GerarLog("SendLimite", $"EC-00000: Erro ao enviar limite crédito do CNPJ {registro.Cnpj_cpf} - {ex.ToString()}");
                }

            }

            return resultado;
        }

        /// <summary>
        /// Looks up the branch configuration and sends the customer's status for its document. It
        /// returns true only when the platform's reply is accepted.
        /// </summary>
        private bool SendCliente(SelectCliente registro, string codFilial)
        {
            Configurador config = ObterConfiguracaoFilial(codFilial);

            bool resultado = false;
            // A missing configuration is only logged. The call below still runs with a null
            // config.
            if (config == null)
            {
                GerarLog("SendCliente", $"Não encontrado configuração para filial: {codFilial}");
            }
            if (registro != null)
            {
                try
                {
                    StatusCliente siglaStatus = Tipos.StatusCliente.Novo;

                    // Position "NAO" maps to StatusCliente.Novo. Every other position goes through
                    // ObterSiglaStatusCliente.
                    if (registro.Posicaoecommerce == "NAO")
                    {
                        siglaStatus = Tipos.StatusCliente.Novo;
                    }
                    else
                    {
                        siglaStatus = Tipos.ObterSiglaStatusCliente(registro.Posicaoecommerce);
                    }

                    string result = LojaECommerce.Cliente(config, registro.Cnpj_cpf, siglaStatus);

                    GerarLog("SendCliente", $"Resposta do envio do status do cliente CNPJ {registro.Cnpj_cpf} - {result}");

                    string[] aceitos = { "APV", "OK" };

                    // Accepted replies are exactly "APV" or "OK" after trimming, compared
                    // case-sensitively. A null reply throws, which is logged and returns false.
                    if (aceitos.Contains(result.Trim()))
                    {
                        resultado = true;
                    }
                }
                catch (Exception ex)
                {
                    GerarLog("SendCliente", $"Erro ao enviar status do cliente CNPJ {registro.Cnpj_cpf} - {ex.Message}");
                }
            }

            return resultado;
        }

        /// <summary>
        /// Returns the first configuration whose CodFilial equals the code with ordinal string
        /// equality, or null after logging. It is called from every worker thread and from the Send
        /// methods.
        /// </summary>
        public Configurador ObterConfiguracaoFilial(string codFilial)
        {
            Configurador config = ListaConfiguracao.Where(c => c.CodFilial == codFilial).FirstOrDefault();

            if (config == null)
            {
                GerarLog("ObterConfiguracaoFilial", $"EC-00100: Não existe configuração para filial: {codFilial}");
            }

            return config;
        }

        /// <summary>
        /// Publishes a product's prices, or zeros them when the product is not flagged 'S'. It
        /// returns true for an accepted reply or when there is no usable auxiliary code.
        /// </summary>
        public bool SendPreco(SelectPreco registro, string codFilial)
        {
            Configurador config = ObterConfiguracaoFilial(codFilial);

            bool resultado = false;

            // A missing configuration is only logged. The platform call still runs with a null
            // config.
            if (config == null)
            {
                GerarLog("SendPreco", $"EC-00100: Não encontrado configuração para filial: {codFilial}");
            }

            if (registro != null)
            {
                try
                {
                    // An empty or "0" auxiliary code is treated as done, so the entry is deleted
                    // without a call.
                    if (String.IsNullOrEmpty(registro.Codauxiliar) || registro.Codauxiliar.Equals("0"))
                    {
                        resultado = true;
                    }
                    else
                    {
                        string resultPreco;
                        /*valida se o preço está com descontinuação para enviar/publicar o preço*/
                        bool envioFenrevan = registro.Usaecommercefenrevan == "S" ? true : false;
                        /*se estiver com a flag em "S" envia o preço, caso não envia 0 simulando uma "descontinuação" de produto */
                        if (envioFenrevan)
                        {
                            Logs.Notify($"Iniciando processo de Preço atual para cód auxiliar: {registro.Codauxiliar}e filial: {registro.Codfilial}");
                            // Sends the cash price and the 07, 14, 21 and 28 day and card prices
                            // for the auxiliary code.
                            resultPreco = LojaECommerce.Preco(config, registro.Codauxiliar, registro.Pvendavista, registro.Pvenda07dias, registro.Pvenda14dias, registro.Pvenda21dias, registro.Pvenda28dias, registro.Pvendacartao);
                            // The reply counts as success when, upper-cased and trimmed, it equals
                            // "OK", so "ok " is accepted. A null reply throws and is logged,
                            // leaving the result false.
                            GerarLog("SendPreco", $"Resposta ao atualizar preço do produto: {registro.Codauxiliar} - {resultPreco}"); if (resultPreco.ToUpper().Trim().Equals("OK"))
                            {
                                resultado = true;
                            }
                        }
                        else
                        {
                            Logs.Notify($"Iniciando processo de Preço ZERO para cód auxiliar: {registro.Codauxiliar} e filial: {registro.Codfilial}");
                            /*envia 0 para todos os pre;os*/
                            resultPreco = ZerarEstoqueEPreco(registro.Codfilial, registro.Codauxiliar, config, true);
                            // The zero-price path is judged by the same "OK" rule. The branch
                            // passed to the zeroing helper is the record's own Codfilial.
                            GerarLog("SendPreco", $"Resposta ao atualizar preço do produto: {registro.Codauxiliar} - {resultPreco}"); if (resultPreco.ToUpper().Trim().Equals("OK"))
                            {
                                resultado = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception leaves resultado false, so the queue entry is kept.
                    GerarLog("SendPreco", $"EC-00000: Erro ao enviar preço do código auxiliar {registro.Codauxiliar} - {ex.ToString()}");
                }
            }

            return resultado;
        }

        /// <summary>
        /// Publishes a product's available quantity, or zero when it is not flagged 'S'. It returns
        /// true only when the platform replies "Sucesso", or when there is no usable auxiliary
        /// code.
        /// </summary>
        public bool SendEstoque(SelectEstoque registro, string codFilial)
        {
            Configurador config = ObterConfiguracaoFilial(codFilial);

            bool resultado = false;

            if (config == null)
            {
                GerarLog("SendEstoque", $"EC-00100: Não encontrado configuração para filial: {codFilial}");
            }

            if (registro != null)
            {
                try
                {
                    // An empty or "0" code marks the entry done without any call.
                    if (String.IsNullOrEmpty(registro.Codauxiliar) || registro.Codauxiliar.Equals("0"))
                    {
                        resultado = true;
                    }
                    else
                    {
                        string result = string.Empty;
                        bool envioFenrevan = registro.Usaecommercefenrevan == "S" ? true : false;
                        /*se estiver com a flag em "S" envia o estoque, caso não envia 0 simulando uma "descontinuação" de produto */
                        if (envioFenrevan)
                        {
                            Logs.Notify($"Iniciando processo de Estoque atual para cód auxiliar: {registro.Codauxiliar} e filial: {registro.Codfilial}");
                            // The branch sent is the record's own CODFILIAL. Because of the NVL
                            // filter, this can be null or '99' and can differ from the queue
                            // entry's branch used to pick the configuration.
                            result = LojaECommerce.Estoque(config, registro.Codfilial, registro.Codauxiliar, registro.Qtdisponivel);
                        }
                        else
                        {
                            Logs.Notify($"Iniciando processo de Estoque ZERO para cód auxiliar: {registro.Codauxiliar} e filial: {registro.Codfilial}");
                            // Not flagged 'S' means quantity zero is sent for the code.
                            result = ZerarEstoqueEPreco(registro.Codfilial, registro.Codauxiliar, config, false);
                        }

                        GerarLog("SendEstoque", $"EC-00000: Resposta do webservice código auxiliar {registro.Codauxiliar} - {result}");

                        // Success is an exact, case-sensitive "Sucesso" after trimming, unlike the
                        // case-insensitive "OK" used for prices.
                        if (result.Trim().Equals("Sucesso"))
                        {
                            resultado = true;
                        }
                    }

                }
                catch (Exception ex)
                {
                    GerarLog("SendEstoque", $"EC-00000: Erro ao enviar estoque do  código auxiliar {registro.Codauxiliar} - {ex.ToString()}");
                }
            }

            return resultado;
        }

        /// <summary>
        /// Sends all six prices as zero when isPreco is true, and otherwise a stock quantity of
        /// zero. It returns the platform's raw reply for the caller to judge.
        /// </summary>
        private string ZerarEstoqueEPreco(string CodigoFilial, string CodigoBarra, Configurador config, bool isPreco)
        {
            if (isPreco)
            {
                return LojaECommerce.Preco(config, CodigoBarra, 0, 0, 0, 0, 0, 0);
            }
            return LojaECommerce.Estoque(config, CodigoFilial, CodigoBarra, 0);
        }

        /// <summary>
        /// Prepares a value for use inside a single-quoted SQL literal. Example: O'Neil becomes
        /// O''Neil, so the quote does not end the literal early.
        /// </summary>
        private static string ValorTexto(object valor)
        {
            return Convert.ToString(valor).Replace("'", "''");
        }
    }
}
