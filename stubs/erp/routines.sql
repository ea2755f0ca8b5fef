-- Stands in for the ERP's stored routines that the integration calls: the stock and credit
-- functions used inside its queries, the branch parameter lookup, the order imports of package
-- IMPORTARVENDAS and the medicine order-log procedure PRC_MED_IMP_EXP_PEDOPERLOG.
-- Loaded by ./start after schema.sql. Bodies name pg_catalog functions explicitly where orafce
-- has a same-named one, because they run under the callers' search_path.

SET search_path = public, oracle, pg_catalog;

CREATE SCHEMA pkg_estoque;
CREATE SCHEMA funcoesvendas;
CREATE SCHEMA paramfilial;
CREATE SCHEMA importarvendas;

-- PCPRESTTEMP.IDTITULO.
CREATE SEQUENCE dfseq_pcpresttemp_idtitulo;

-- Order numbers given by the imports.
CREATE SEQUENCE pcpedc_numped_seq;

-- Stock of a product in a branch that can still be sold: total less reserved and blocked.
-- NULL when the branch has no stock row. The third argument (NULL in every call) and the date
-- are not used.
CREATE FUNCTION pkg_estoque.estoque_disponivel(pcodprod numeric, pcodfilial varchar, p3 text, pdata timestamp)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT SUM(COALESCE(qtestger, 0) - COALESCE(qtreserv, 0) - COALESCE(qtbloqueada, 0))
      FROM pcest
     WHERE codprod = pcodprod
       AND codfilial = pcodfilial
$$;

-- Credit still available to a client: its limit less its open instalments and, when
-- pconsiderapedidos is 'S', less its open sale orders that have no instalments yet.
-- The code always asks for the available amount (ptipo 'D'); the second argument is always NULL.
CREATE FUNCTION funcoesvendas.buscarlimcredcli(pcodcli numeric, p2 text, ptipo varchar, pconsiderapedidos varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT COALESCE(c.limcred, 0)
         - (SELECT COALESCE(SUM(t.valor), 0)
              FROM pcprest t
             WHERE t.codcli = c.codcli
               AND t.dtpag IS NULL
               AND t.dtcancel IS NULL
               AND COALESCE(t.codcob, ' ') NOT IN ('CANC', 'DESD', 'ESTR'))
         - CASE WHEN pconsiderapedidos = 'S' THEN
             (SELECT COALESCE(SUM(p.vlatend), 0)
                FROM pcpedc p
               WHERE p.codcli = c.codcli
                 AND p.dtcancel IS NULL
                 AND p.posicao IN ('L', 'B', 'P', 'M')
                 AND COALESCE(p.condvenda, 1) <> 5
                 AND NOT EXISTS (SELECT 1 FROM pcprest t WHERE t.numped = p.numped))
           ELSE 0 END
      FROM pcclient c
     WHERE c.codcli = pcodcli
$$;

-- A parameter's value from PCPARAMFILIAL; the general value (branch '99' or none) comes first.
CREATE FUNCTION paramfilial.obtercomovarchar2(pnome varchar)
RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT valor
      FROM pcparamfilial
     WHERE nome = pnome
     ORDER BY COALESCE(codfilial, '99') <> '99', codfilial
     LIMIT 1
$$;

-- The staged items (PCPEDITEMP) of a staged order header (PCPEDCTEMP, by its ROWID): those with
-- its NUMPEDWEB and INTEGRADORA. When a web order was split into a sale (CONDVENDA 1) and a bonus
-- order (CONDVENDA 5), the bonus items (BONIFIC 'F') belong to the bonus order.
CREATE FUNCTION importarvendas.itens(pcabecalho text)
RETURNS SETOF pcpeditemp LANGUAGE sql STABLE AS $$
    SELECT i.*
      FROM pcpedctemp h
      JOIN pcpeditemp i ON i.numpedweb = h.numpedweb AND i.integradora = h.integradora
     WHERE h.rowid = pcabecalho
       AND (NOT EXISTS (SELECT 1
                          FROM pcpedctemp o
                         WHERE o.numpedweb = h.numpedweb
                           AND o.integradora = h.integradora
                           AND (COALESCE(o.condvenda, 1) = 5) <> (COALESCE(h.condvenda, 1) = 5))
            OR (COALESCE(i.bonific, 'N') = 'F') = (COALESCE(h.condvenda, 1) = 5))
$$;

-- Imports one staged order into PCPEDC, PCPEDI and (for a sale) PCPREST from its PCPRESTTEMP
-- rows; returns the new NUMPED. PCPEDCTEMP then holds NUMPED and IMPORTADO 'S'. Items whose
-- product is unknown or whose quantity is not positive are left out, with the reason in their
-- OBSERVACAO_PC. A rejected order keeps IMPORTADO 'N' and the reason in OBSERVACAO_PC; NULL is
-- returned. An order with an unconfirmed instalment is blocked (POSICAO 'B' and a
-- PCBLOQUEIOSPEDIDO row) until the payment is confirmed. pcodusur, when given, is the
-- representative of the order.
CREATE FUNCTION importarvendas.importar(pcabecalho text, pcodusur numeric)
RETURNS numeric LANGUAGE plpgsql AS $$
DECLARE
    h pcpedctemp%ROWTYPE;
    v_numped numeric;
    v_posicao varchar(1) := 'L';
BEGIN
    SELECT * INTO h FROM pcpedctemp WHERE rowid = pcabecalho FOR UPDATE;
    BEGIN
        IF NOT EXISTS (SELECT 1 FROM pcclient WHERE codcli = h.codcli) THEN
            RAISE EXCEPTION 'Cliente % não cadastrado', h.codcli;
        END IF;
        IF NOT EXISTS (SELECT 1 FROM pcfilial WHERE codigo = h.codfilial) THEN
            RAISE EXCEPTION 'Filial % não cadastrada', h.codfilial;
        END IF;

        UPDATE pcpeditemp i
           SET observacao_pc = CASE
                   WHEN NOT EXISTS (SELECT 1 FROM pcprodut p WHERE p.codprod = i.codprod AND p.dtexclusao IS NULL)
                       THEN 'Produto ' || COALESCE(i.codprod::text, '') || ' não cadastrado'
                   WHEN COALESCE(i.qt, 0) <= 0 THEN 'Quantidade inválida'
               END
         WHERE i.rowid IN (SELECT rowid FROM importarvendas.itens(pcabecalho));
        IF NOT EXISTS (SELECT 1 FROM importarvendas.itens(pcabecalho) WHERE observacao_pc IS NULL) THEN
            RAISE EXCEPTION 'Pedido sem itens válidos';
        END IF;

        v_numped := nextval('pcpedc_numped_seq');

        IF COALESCE(h.condvenda, 1) <> 5 AND EXISTS (
               SELECT 1 FROM pcpresttemp
                WHERE numpedweb = h.numpedweb AND integradora = h.integradora
                  AND COALESCE(confirmado, 'N') <> 'S') THEN
            v_posicao := 'B';
            INSERT INTO pcbloqueiospedido (numped, status, motivo)
            VALUES (v_numped, 'B', 'Aguardando confirmação do pagamento');
        END IF;

        INSERT INTO pcpedi (numped, numseq, codprod, codauxiliar, qt, qtfalta, pvenda, perdesc, bonific, st)
        SELECT v_numped, row_number() OVER (ORDER BY i.numseq, i.rowid), i.codprod,
               COALESCE(i.codauxiliar, p.codauxiliar), i.qt, 0, i.pvenda, i.perdesc, i.bonific, 0
          FROM importarvendas.itens(pcabecalho) i
          JOIN pcprodut p ON p.codprod = i.codprod
         WHERE i.observacao_pc IS NULL;

        INSERT INTO pcpedc (numped, numpedcli, codcli, codfilial, codfilialnf, codusur, codcob, codplpag,
                            condvenda, data, dtentrega, posicao, integradora, numitens, vlatend,
                            vldesconto, vlfrete, totpeso)
        SELECT v_numped, h.numpedcli, h.codcli, h.codfilial, h.codfilialnf,
               COALESCE(NULLIF(pcodusur, 0), h.codusur), h.codcob, h.codplpag, COALESCE(h.condvenda, 1),
               pg_catalog.date_trunc('day', COALESCE(h.data, LOCALTIMESTAMP(0))), h.dtentrega, v_posicao,
               h.integradora, COUNT(*), SUM(i.qt * i.pvenda),
               SUM(i.qt * GREATEST(COALESCE(i.ptabela, i.pvenda) - i.pvenda, 0)), h.vlfrete,
               SUM(i.qt * COALESCE(i.pesobruto, p.pesobruto, 0))
          FROM importarvendas.itens(pcabecalho) i
          JOIN pcprodut p ON p.codprod = i.codprod
         WHERE i.observacao_pc IS NULL;

        IF COALESCE(h.condvenda, 1) <> 5 THEN
            INSERT INTO pcprest (numped, codcli, codfilial, codcob, dtemissao, dtvenc, valor)
            SELECT v_numped, h.codcli, h.codfilial, t.codcob, COALESCE(t.dtemissao, h.data),
                   pg_catalog.date_trunc('day', COALESCE(t.dtemissao, h.data, LOCALTIMESTAMP(0)))
                       + COALESCE(l.numdias, 0) * interval '1 day',
                   t.valor
              FROM pcpresttemp t
              LEFT JOIN pcplpag l ON l.codplpag = t.codplpag
             WHERE t.numpedweb = h.numpedweb
               AND t.integradora = h.integradora;
        END IF;

        UPDATE pcpedctemp SET numped = v_numped, importado = 'S', observacao_pc = NULL
         WHERE rowid = pcabecalho;
        RETURN v_numped;
    EXCEPTION WHEN OTHERS THEN
        UPDATE pcpedctemp SET importado = 'N', observacao_pc = SQLERRM WHERE rowid = pcabecalho;
        RETURN NULL;
    END;
END $$;

-- Imports the pending staged orders of one web order (the sale and its bonus order).
CREATE PROCEDURE importarvendas.importar_pedido_web(pnumpedweb numeric, pintegradora numeric, pcodusur numeric)
LANGUAGE plpgsql AS $$
DECLARE
    r record;
BEGIN
    FOR r IN SELECT rowid FROM pcpedctemp
              WHERE numpedweb = pnumpedweb
                AND integradora = pintegradora
                AND COALESCE(importado, 'N') = 'N'
              ORDER BY COALESCE(condvenda, 1), rowid LOOP
        PERFORM importarvendas.importar(r.rowid, pcodusur);
    END LOOP;
END $$;

-- Imports every pending staged order.
CREATE PROCEDURE importarvendas.importarpedido()
LANGUAGE plpgsql AS $$
DECLARE
    r record;
BEGIN
    FOR r IN SELECT rowid FROM pcpedctemp
              WHERE COALESCE(importado, 'N') = 'N'
              ORDER BY dtinclusao, rowid LOOP
        PERFORM importarvendas.importar(r.rowid, NULL);
    END LOOP;
END $$;

-- Medicine mode: imports the pending order logs (PCPEDCOPERLOG STATUS 'NP' with its PCPEDIOPERLOG
-- items) of a client and integration, or only the one with pi_vnumpedvan, through the same import
-- as the staged orders, and writes the outcome to PCRETCOPERLOG/PCRETIOPERLOG (one break,
-- NUMQUEBRA 1). Each log row ends with STATUS 'PR' (imported) or 'ER' (rejected) and a note in
-- OBSERVACAO. po_nqtderegproc counts the orders processed, po_vocorreramerros is 'S' when one
-- was rejected, po_vmsgerros is set when the run itself failed (nothing pending). The code always
-- passes call type 3 (import and return).
CREATE PROCEDURE prc_med_imp_exp_pedoperlog(
    pi_ntipochamada double precision,
    pi_nintegradora double precision,
    pi_vcgccli varchar,
    OUT po_nqtderegproc double precision,
    OUT po_vocorreramerros varchar,
    OUT po_vmsgerros varchar,
    pi_vnumpedvan varchar DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
    c pcpedcoperlog%ROWTYPE;
    v_codcli numeric;
    v_codfilial varchar(2);
    v_cabecalho text;
    v_numped numeric;
    v_motivo text;
BEGIN
    po_nqtderegproc := 0;
    po_vocorreramerros := 'N';
    FOR c IN SELECT * FROM pcpedcoperlog
              WHERE integradora = pi_nintegradora
                AND cgccli = pi_vcgccli
                AND (pi_vnumpedvan IS NULL OR numpedvan = pi_vnumpedvan)
                AND COALESCE(status, 'NP') = 'NP'
              ORDER BY dtinclusao, rowid LOOP
        po_nqtderegproc := po_nqtderegproc + 1;
        v_numped := NULL;
        BEGIN
            SELECT codcli, codfilialnf INTO v_codcli, v_codfilial
              FROM pcclient
             WHERE cgcent = c.cgccli AND dtexclusao IS NULL
             ORDER BY codcli LIMIT 1;
            IF NOT FOUND THEN
                RAISE EXCEPTION 'Cliente não cadastrado para o CNPJ/CPF %', c.cgccli;
            END IF;
            IF COALESCE(c.cgcfilial, '') <> '' THEN
                SELECT codigo INTO v_codfilial
                  FROM pcfilial
                 WHERE pg_catalog.regexp_replace(cgc, '[^0-9]', '', 'g')
                       = pg_catalog.regexp_replace(c.cgcfilial, '[^0-9]', '', 'g')
                 ORDER BY codigo LIMIT 1;
                IF NOT FOUND THEN
                    RAISE EXCEPTION 'Filial não encontrada para o CNPJ %', c.cgcfilial;
                END IF;
            END IF;

            INSERT INTO pcpedctemp (codcli, codfilial, codusur, codplpag, codcob, condvenda, codcondicaovenda,
                                    data, dtinclusao, numpedcli, numpedweb, integradora, importado, origemped)
            VALUES (v_codcli, v_codfilial, c.codusur, CAST(NULLIF(c.codprazo, '') AS numeric), c.tipoprazo,
                    COALESCE(c.condvenda, 1), c.codcondicaovenda, c.dtinclusao, LOCALTIMESTAMP(0),
                    c.numpedcli, CAST(c.numpedvan AS numeric), c.integradora, 'N', c.origempedido)
            RETURNING rowid INTO v_cabecalho;

            INSERT INTO pcpeditemp (numpedcli, numpedweb, integradora, codcli, codprod, numseq, qt, pvenda,
                                    ptabela, perdesc, data, dtinclusao)
            SELECT c.numpedcli, CAST(c.numpedvan AS numeric), c.integradora, v_codcli, i.codintegracao,
                   i.numseq, i.qt, i.preco, i.preco, i.percdesc, c.dtinclusao, LOCALTIMESTAMP(0)
              FROM pcpedioperlog i
             WHERE i.integradora = c.integradora AND i.cgccli = c.cgccli
               AND i.numpedvan = c.numpedvan AND i.dtinclusao = c.dtinclusao;

            v_numped := importarvendas.importar(v_cabecalho, NULL);
            IF v_numped IS NULL THEN
                -- Undoes the staging rows: a rejected order stays only in the log.
                SELECT observacao_pc INTO v_motivo FROM pcpedctemp WHERE rowid = v_cabecalho;
                RAISE EXCEPTION '%', v_motivo;
            END IF;

            INSERT INTO pcretcoperlog (integradora, cgccli, numpedvan, dtinclusao, numquebra, numped, cgcfilial,
                                       sitatend, qtunidatend, qtunidnaoatend, qtitensatend, qtitensnaoatend,
                                       prazomedio, valorliquido, valordesconto, basest, valorst)
            SELECT c.integradora, c.cgccli, c.numpedvan, c.dtinclusao, 1, v_numped, f.cgc,
                   CASE WHEN COUNT(i.observacao_pc) = 0 THEN 'T' ELSE 'P' END,
                   SUM(i.qt) FILTER (WHERE i.observacao_pc IS NULL),
                   COALESCE(SUM(i.qt) FILTER (WHERE i.observacao_pc IS NOT NULL), 0),
                   COUNT(*) FILTER (WHERE i.observacao_pc IS NULL), COUNT(i.observacao_pc),
                   MAX(l.numdias), MAX(p.vlatend), MAX(p.vldesconto), 0, 0
              FROM importarvendas.itens(v_cabecalho) i
              JOIN pcpedc p ON p.numped = v_numped
              JOIN pcfilial f ON f.codigo = p.codfilial
              LEFT JOIN pcplpag l ON l.codplpag = p.codplpag
             GROUP BY f.cgc;

            INSERT INTO pcretioperlog (integradora, cgccli, numpedvan, dtinclusao, numquebra, numseq,
                                       tipocodintegracao, codintegracao, sitatend, qtatend, qtnaoatend,
                                       descmotivonaoatend, precobruto, percdesc, precoliquido, vlst, vlrepasse)
            SELECT i.integradora, i.cgccli, i.numpedvan, i.dtinclusao, 1, i.numseq, i.tipocodintegracao,
                   i.codintegracao,
                   CASE WHEN t.observacao_pc IS NULL THEN 'T' ELSE 'N' END,
                   CASE WHEN t.observacao_pc IS NULL THEN i.qt ELSE 0 END,
                   CASE WHEN t.observacao_pc IS NULL THEN 0 ELSE i.qt END,
                   t.observacao_pc, i.preco, i.percdesc, i.preco, i.st, i.vlrepasse
              FROM pcpedioperlog i
              LEFT JOIN importarvendas.itens(v_cabecalho) t ON t.codprod = i.codintegracao
             WHERE i.integradora = c.integradora AND i.cgccli = c.cgccli
               AND i.numpedvan = c.numpedvan AND i.dtinclusao = c.dtinclusao;

            UPDATE pcpedcoperlog SET status = 'PR', observacao = 'Pedido ' || v_numped || ' gerado'
             WHERE rowid = c.rowid;
        EXCEPTION WHEN OTHERS THEN
            po_vocorreramerros := 'S';
            UPDATE pcpedcoperlog SET status = 'ER', observacao = SQLERRM WHERE rowid = c.rowid;
        END;
    END LOOP;
    IF po_nqtderegproc = 0 THEN
        po_vmsgerros := 'Nenhum pedido pendente para o CNPJ/CPF ' || COALESCE(pi_vcgccli, '')
                        || COALESCE(' e pedido ' || pi_vnumpedvan, '');
    END IF;
END $$;
