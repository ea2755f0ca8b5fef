/*
 * Builds Oracle SQL text that lists, for each branch, the stock and sale prices of items offered
 * for e-commerce. The methods only return strings and never open a connection. ListaEstoquePreco
 * uses its flag to pick one of two builders, and each builder returns fixed text that takes no
 * parameters. Both texts have the same shape: an inner SELECT aliased A joins product, stock,
 * price table, supplier, branch and e-commerce settings. An outer SELECT then adds SELECIONADO and
 * derives QTDISPONIVEL from A's base stock, daily turnover and percentage columns. The methods
 * share no state, so they can be called in any order.
 */
using System.Data.OracleClient;

namespace Integradora.Galvovio.Selects
{
    // Regras SQL
    public class SQLScripts
    {
        #region Buscas

        /// <summary>
        /// Returns the SQL text to run, and does not run it. True gives one row per package from
        /// PCEMBALAGEM. False gives one row per product, using the unit set by
        /// EMBVENDAECOMMERCEFENREVAN. Both queries return the same core columns: QTDISPONIVEL, the
        /// prices, CODAUXILIAR and QTGIRODIA. The package query adds USAECOMMERCEFENREVANEMB, while
        /// the product query adds CODFORNEC, EMBVENDAECOMMERCEFENREVAN and DESCRICAO.
        /// </summary>
        public static string ListaEstoquePreco(bool VendaPorEmbalagem)
        {
            // Both branches below overwrite this value, so the empty string is never returned.
            string strSQL = string.Empty;
            // Only the flag decides which query is returned. It is not passed on, and each builder
            // returns identical text on every call.
            if (VendaPorEmbalagem)
            {
                // In package mode, each PCEMBALAGEM row of a product at a branch becomes its own
                // row, so one product can appear several times.
                strSQL = EstoquePreco_PCEMBALAGEM();
            }
            else
            {
                // In product mode, there is one row per product at the stock branch, scaled by the
                // divisor described inside the product builder.
                strSQL = EstoquePreco_PCPRODUT();
            }
            return strSQL;
        }

        /// <summary>
        /// Returns the package query. PCEMBALAGEM joins PCEST on both CODFILIAL and CODPROD, and
        /// PCECOMMERCEFENREVAN and PCPRODFILIAL join on that same branch, so a package yields a row
        /// only where all of them exist. OID and ID are both the product ROWID, so all packages of
        /// one product share them. QTGIRODIA and QTDISPONIVELBASE divide by QTUNIT, treating null
        /// as 1 and leaving the value undivided when QTUNIT is 0 or less. Stock below 0 becomes 0.
        /// Example: turnover 30 with QTUNIT 12 gives 2.5, and 25 units give 2.08, rounded to two
        /// places rather than to whole packages.
        /// </summary>
        public static string EstoquePreco_PCEMBALAGEM()
        {
            // The query text below goes through string.Format, so any literal brace added to it
            // must be written doubled, or the call throws a FormatException.
            string Where = "";

            // The outer SELECT computes QTDISPONIVEL. When NUMDIASESTOQUE is above 0, it holds
            // back that many days of QTGIRODIA, floored at 0, and then keeps PRCESTOQUE percent,
            // where 0 means all. Example: base 100, 3 days, turnover 10 and PRCESTOQUE 50 give
            // GREATEST(100 - 30, 0) = 70, then 70 * 0.5 = 35. A null or zero NUMDIASESTOQUE keeps
            // 100. The inner CODAUXILIAR prefers the replacement code, then the bare product code
            // when QTUNIT is 1, and otherwise code, 'C' and QTUNIT, so code 123 with QTUNIT 12
            // becomes 123C12.
            string strSQL = string.Format(
                    @"SELECT 1 SELECIONADO
                                   , CASE WHEN A.NUMDIASESTOQUE > 0
                                          THEN GREATEST(A.QTDISPONIVELBASE - (A.NUMDIASESTOQUE * A.QTGIRODIA), 0)
                                          ELSE A.QTDISPONIVELBASE
                                     END * (DECODE(A.PRCESTOQUE, 0, 1, A.PRCESTOQUE / 100)) QTDISPONIVEL
                                   , A.*
                                FROM (SELECT PCPRODUT.ROWID OID
                                           , PCEMBALAGEM.CODFILIAL
                                           , PCEMBALAGEM.CODPROD
                                           , PCEMBALAGEM.USAECOMMERCEFENREVAN USAECOMMERCEFENREVANEMB
                                           , PCPRODUT.ROWID ID
                                           , PCPRODUT.CODEPTO
                                           , PCPRODUT.CODSEC
                                           , CASE WHEN ((NVL(PCFORNEC.USAECOMMERCEFENREVAN, 'N') = 'S')
                                                    AND (NVL(PCPRODUT.USAECOMMERCEFENREVAN, 'N') = 'S'))
                                                  THEN PCEMBALAGEM.USAECOMMERCEFENREVAN
                                                  ELSE 'N'
                                             END USAECOMMERCEFENREVAN
                                           , PCECOMMERCEFENREVAN.NUMDIASESTOQUE
                                           , NVL(PCECOMMERCEFENREVAN.PRCESTOQUE,0) PRCESTOQUE
                                           , ROUND(CASE WHEN NVL(PCEMBALAGEM.QTUNIT,1) > 0 THEN NVL(PCEST.QTGIRODIA,0) / NVL(PCEMBALAGEM.QTUNIT,1) ELSE NVL(PCEST.QTGIRODIA,0) END,2) QTGIRODIA
                                           , CASE WHEN PCECOMMERCEFENREVANALIENAR.CODAUXILIAR IS NOT NULL
                                                  THEN PCECOMMERCEFENREVANALIENAR.CODAUXILIAR  
                                                  WHEN PCEMBALAGEM.QTUNIT = 1
                                                  THEN TO_CHAR(PCPRODUT.CODAUXILIAR)
                                                  ELSE TO_CHAR(PCPRODUT.CODAUXILIAR) || 'C' || TO_CHAR(PCEMBALAGEM.QTUNIT) 
                                             END CODAUXILIAR
                                           , NVL(PCEMBALAGEM.DESCRICAOECF, PCPRODUT.DESCRICAO) PRODUTO
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 1 THEN PCTABPR.PVENDA1
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 2 THEN PCTABPR.PVENDA2
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 3 THEN PCTABPR.PVENDA3
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 4 THEN PCTABPR.PVENDA4
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 5 THEN PCTABPR.PVENDA5
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 6 THEN PCTABPR.PVENDA6
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 7 THEN PCTABPR.PVENDA7
                                                  ELSE PCTABPR.PVENDA1
                                             END * PCEMBALAGEM.QTUNIT,2) PVENDAVISTA
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 1 THEN PCTABPR.PVENDA1
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 2 THEN PCTABPR.PVENDA2
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 3 THEN PCTABPR.PVENDA3
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 4 THEN PCTABPR.PVENDA4
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 5 THEN PCTABPR.PVENDA5
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 6 THEN PCTABPR.PVENDA6
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 7 THEN PCTABPR.PVENDA7
                                                  ELSE PCTABPR.PVENDA1
                                             END * PCEMBALAGEM.QTUNIT,2) PVENDA07DIAS
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 1 THEN PCTABPR.PVENDA1
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 2 THEN PCTABPR.PVENDA2
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 3 THEN PCTABPR.PVENDA3
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 4 THEN PCTABPR.PVENDA4
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 5 THEN PCTABPR.PVENDA5
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 6 THEN PCTABPR.PVENDA6
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 7 THEN PCTABPR.PVENDA7
                                                  ELSE PCTABPR.PVENDA1
                                             END * PCEMBALAGEM.QTUNIT,2) PVENDA14DIAS
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 1 THEN PCTABPR.PVENDA1
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 2 THEN PCTABPR.PVENDA2
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 3 THEN PCTABPR.PVENDA3
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 4 THEN PCTABPR.PVENDA4
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 5 THEN PCTABPR.PVENDA5
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 6 THEN PCTABPR.PVENDA6
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 7 THEN PCTABPR.PVENDA7
                                                  ELSE PCTABPR.PVENDA1
                                             END * PCEMBALAGEM.QTUNIT,2) PVENDA21DIAS
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 1 THEN PCTABPR.PVENDA1
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 2 THEN PCTABPR.PVENDA2
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 3 THEN PCTABPR.PVENDA3
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 4 THEN PCTABPR.PVENDA4
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 5 THEN PCTABPR.PVENDA5
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 6 THEN PCTABPR.PVENDA6
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 7 THEN PCTABPR.PVENDA7
                                                  ELSE PCTABPR.PVENDA1
                                             END * PCEMBALAGEM.QTUNIT,2) PVENDA28DIAS
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 1 THEN PCTABPR.PVENDA1
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 2 THEN PCTABPR.PVENDA2
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 3 THEN PCTABPR.PVENDA3
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 4 THEN PCTABPR.PVENDA4
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 5 THEN PCTABPR.PVENDA5
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 6 THEN PCTABPR.PVENDA6
                                                  WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 7 THEN PCTABPR.PVENDA7
                                                  ELSE PCTABPR.PVENDA1
                                                  END * PCEMBALAGEM.QTUNIT,2) PVENDACARTAO
                                           , ROUND(GREATEST((  NVL(PKG_ESTOQUE.ESTOQUE_DISPONIVEL(PCEST.CODPROD, PCEST.CODFILIAL,NULL, TRUNC(SYSDATE)),0)  ) / CASE WHEN NVL(PCEMBALAGEM.QTUNIT,1) > 0 THEN NVL(PCEMBALAGEM.QTUNIT,1) ELSE 1 END,0),2) QTDISPONIVELBASE
                                        FROM PCPRODUT
                                           , PCEST
                                           , PCTABPR
                                           , PCFORNEC
                                           , PCFILIAL
                                           , PCCONSUM
                                           , PCECOMMERCEFENREVANALIENAR 
                                           , PCECOMMERCEFENREVAN
                                           , PCPRODFILIAL
                                           , PCEMBALAGEM
                                       WHERE PCPRODUT.CODPROD = PCEST.CODPROD
                                         AND PCTABPR.CODPROD = PCEST.CODPROD

                                         AND PCPRODUT.CODAUXILIAR IS NOT NULL
                                         AND PCFILIAL.CODIGO  = PCEST.CODFILIAL
                                         AND PCPRODUT.CODFORNEC = PCFORNEC.CODFORNEC
                                         AND PCTABPR.NUMREGIAO = NVL(PCECOMMERCEFENREVAN.NUMREGIAO,NVL(PCFILIAL.NUMREGIAOPADRAO, PCCONSUM.NUMREGIAOPADRAO))
                                         AND PCFORNEC.USAECOMMERCEFENREVAN = 'S'
                                         AND PCPRODUT.CODFORNEC = PCECOMMERCEFENREVANALIENAR.CODFORNEC(+)
                                         AND PCPRODUT.CODPROD   = PCECOMMERCEFENREVANALIENAR.CODPROD(+)  
                                         AND PCEST.CODFILIAL = PCECOMMERCEFENREVAN.CODFILIAL
                                         AND PCEST.CODFILIAL = PCPRODFILIAL.CODFILIAL
                                         AND PCEST.CODPROD = PCPRODFILIAL.CODPROD
                                         AND PCEST.CODFILIAL = PCEMBALAGEM.CODFILIAL
                                         AND PCEST.CODPROD   = PCEMBALAGEM.CODPROD
                                         AND PCTABPR.PVENDA1 > 0
                                         AND PCTABPR.PVENDA2 > 0
                                         AND PCTABPR.PVENDA3 > 0
                                         AND PCTABPR.PVENDA4 > 0
                                         AND PCTABPR.PVENDA5 > 0
                                         AND PCTABPR.PVENDA6 > 0
                                         AND PCTABPR.PVENDA7 > 0
                                ) A
                               WHERE 1=1"
                               , Where);

            // Each row needs supplier flag 'S', a product CODAUXILIAR even when a replacement
            // exists, and all seven PVENDA values above 0, so a missing price in any table drops
            // the row even if that table is never chosen. Prices come from the NUMREGIAO in the
            // e-commerce settings, else the branch default, else the PCCONSUM default. Each price
            // column picks PVENDA1 to PVENDA7 by its NUMTABELA setting, using PVENDA1 for any
            // other value, and then multiplies by QTUNIT. For example, PVENDA3 of 4.99 with QTUNIT
            // 12 gives 59.88. USAECOMMERCEFENREVAN is the package flag when the product flag is
            // 'S', else 'N'.
            return strSQL;
        }

        /// <summary>
        /// Returns the product query. Unlike the package query, stock, PCPRODFILIAL and PCFILIAL
        /// rows come from the settings' CODFILIALPRINC when it is set, else from their CODFILIAL,
        /// while the row reports the settings' CODFILIAL. So settings for branch 2 with
        /// CODFILIALPRINC 1 show branch 1 stock under branch 2. A divisor example: QTUNIT 1,
        /// QTUNITCX 6 and flag 'C' give divisor 6, so PVENDA1 of 2.50 becomes 15.00, 40 units
        /// become a QTDISPONIVELBASE of 6.67, and turnover 12 becomes 2.
        /// </summary>
        public static string EstoquePreco_PCPRODUT()
        {
            // Builds the query per product. There is one row per product, and its sales unit is
            // set by a divisor. The divisor is 1 when QTUNIT >= QTUNITCX. It is QTUNITCX when
            // EMBVENDAECOMMERCEFENREVAN is 'C'. It is the multiple when that flag is 'M' and the
            // multiple is above 0, with the branch MULTIPLO read before the product MULTIPLO.
            // Otherwise it is 1. This same divisor is repeated in QTGIRODIA, in QTDISPONIVELBASE
            // and in every price column, so any change must be made in all of them alike.
            string strSQL = @"SELECT 1 SELECIONADO
                                   , CASE WHEN A.NUMDIASESTOQUE > 0
                                          THEN GREATEST(A.QTDISPONIVELBASE - (A.NUMDIASESTOQUE * A.QTGIRODIA), 0)
                                          ELSE A.QTDISPONIVELBASE
                                     END * (DECODE(A.PRCESTOQUE, 0, 1, A.PRCESTOQUE / 100)) QTDISPONIVEL
                                   , A.*
                                FROM (SELECT PCPRODUT.ROWID OID
                                           , PCECOMMERCEFENREVAN.CODFILIAL
                                           , PCECOMMERCEFENREVAN.NUMDIASESTOQUE
                                           , NVL(PCECOMMERCEFENREVAN.PRCESTOQUE,0) PRCESTOQUE
                                           , PCEST.CODPROD
                                           , ROUND(NVL(PCEST.QTGIRODIA,0) 
                                                     / (CASE WHEN PCPRODUT.QTUNIT >= PCPRODUT.QTUNITCX THEN 1 WHEN PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'C' THEN PCPRODUT.QTUNITCX  WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'M') AND NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) > 0 THEN NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) ELSE 1 END),2)  QTGIRODIA


                                           , PCPRODUT.ROWID ID
                                           , PCPRODUT.CODEPTO
                                           , PCPRODUT.CODSEC
                                           , CASE WHEN NVL(PCFORNEC.USAECOMMERCEFENREVAN,'N') = 'S'
                                                  THEN NVL(PCPRODUT.USAECOMMERCEFENREVAN,'N')
                                                  ELSE 'N'
                                             END USAECOMMERCEFENREVAN
                                           , PCPRODUT.CODFORNEC                
                                           , PCPRODUT.EMBVENDAECOMMERCEFENREVAN

                                           , CASE WHEN PCECOMMERCEFENREVANALIENAR.CODAUXILIAR IS NOT NULL
                                                 THEN PCECOMMERCEFENREVANALIENAR.CODAUXILIAR
                                                 WHEN PCPRODUT.QTUNIT >= PCPRODUT.QTUNITCX
                                                 THEN CASE WHEN QTUNIT = 1
                                                 THEN TO_CHAR(PCPRODUT.CODAUXILIAR)
                                                 ELSE TO_CHAR(PCPRODUT.CODAUXILIAR) || 'C' || TO_CHAR(PCPRODUT.QTUNIT) END
                                                 WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'C') AND (PCPRODUT.QTUNITCX > 1)
                                                 THEN TO_CHAR(PCPRODUT.CODAUXILIAR) || 'C' || TO_CHAR(PCPRODUT.QTUNITCX)
                                                 WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'M') AND NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) > 0
                                                 THEN TO_CHAR(PCPRODUT.CODAUXILIAR) || 'C' || TO_CHAR(NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)))
                                                 ELSE TO_CHAR(PCPRODUT.CODAUXILIAR)
                                            END CODAUXILIAR
                                           , PCPRODUT.DESCRICAO PRODUTO
                                           , PCPRODUT.DESCRICAO                                            
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 1 THEN PCTABPR.PVENDA1
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 2 THEN PCTABPR.PVENDA2
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 3 THEN PCTABPR.PVENDA3
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 4 THEN PCTABPR.PVENDA4
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 5 THEN PCTABPR.PVENDA5
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 6 THEN PCTABPR.PVENDA6
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_AVISTA = 7 THEN PCTABPR.PVENDA7
                                                        ELSE PCTABPR.PVENDA1
                                                        END * CASE WHEN PCPRODUT.QTUNIT >= PCPRODUT.QTUNITCX
                                                                   THEN 1 
                                                                   WHEN PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'C'
                                                                   THEN PCPRODUT.QTUNITCX 
                                                                   WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'M') AND NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) > 0
                                                                   THEN NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0))
                                                                   ELSE 1
                                                         END,2) PVENDAVISTA
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 1 THEN PCTABPR.PVENDA1
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 2 THEN PCTABPR.PVENDA2
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 3 THEN PCTABPR.PVENDA3
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 4 THEN PCTABPR.PVENDA4
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 5 THEN PCTABPR.PVENDA5
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 6 THEN PCTABPR.PVENDA6
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_07DIAS = 7 THEN PCTABPR.PVENDA7
                                                        ELSE PCTABPR.PVENDA1
                                                        END * CASE WHEN PCPRODUT.QTUNIT >= PCPRODUT.QTUNITCX
                                                                   THEN 1 
                                                                   WHEN PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'C'
                                                                   THEN PCPRODUT.QTUNITCX 
                                                                   WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'M') AND NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) > 0
                                                                   THEN NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0))
                                                                   ELSE 1
                                                         END,2) PVENDA07DIAS
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 1 THEN PCTABPR.PVENDA1
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 3 THEN PCTABPR.PVENDA3
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 2 THEN PCTABPR.PVENDA2
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 4 THEN PCTABPR.PVENDA4
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 5 THEN PCTABPR.PVENDA5
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 6 THEN PCTABPR.PVENDA6
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_14DIAS = 7 THEN PCTABPR.PVENDA7
                                                        ELSE PCTABPR.PVENDA1
                                                        END * CASE WHEN PCPRODUT.QTUNIT >= PCPRODUT.QTUNITCX
                                                                   THEN 1 
                                                                   WHEN PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'C'
                                                                   THEN PCPRODUT.QTUNITCX 
                                                                   WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'M') AND NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) > 0
                                                                   THEN NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0))
                                                                   ELSE 1
                                                         END,2) PVENDA14DIAS
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 1 THEN PCTABPR.PVENDA1
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 2 THEN PCTABPR.PVENDA2
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 3 THEN PCTABPR.PVENDA3
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 4 THEN PCTABPR.PVENDA4
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 5 THEN PCTABPR.PVENDA5
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 6 THEN PCTABPR.PVENDA6
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_21DIAS = 7 THEN PCTABPR.PVENDA7
                                                        ELSE PCTABPR.PVENDA1
                                                        END * CASE WHEN PCPRODUT.QTUNIT >= PCPRODUT.QTUNITCX
                                                                   THEN 1 
                                                                   WHEN PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'C'
                                                                   THEN PCPRODUT.QTUNITCX 
                                                                   WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'M') AND NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) > 0
                                                                   THEN NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0))
                                                                   ELSE 1
                                                         END,2) PVENDA21DIAS
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 1 THEN PCTABPR.PVENDA1
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 2 THEN PCTABPR.PVENDA2
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 3 THEN PCTABPR.PVENDA3
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 4 THEN PCTABPR.PVENDA4
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 5 THEN PCTABPR.PVENDA5
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 6 THEN PCTABPR.PVENDA6
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_28DIAS = 7 THEN PCTABPR.PVENDA7
                                                        ELSE PCTABPR.PVENDA1
                                                        END * CASE WHEN PCPRODUT.QTUNIT >= PCPRODUT.QTUNITCX
                                                                   THEN 1 
                                                                   WHEN PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'C'
                                                                   THEN PCPRODUT.QTUNITCX 
                                                                   WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'M') AND NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) > 0
                                                                   THEN NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0))
                                                                   ELSE 1
                                                         END,2) PVENDA28DIAS
                                           , ROUND(CASE WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 1 THEN PCTABPR.PVENDA1
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 2 THEN PCTABPR.PVENDA2
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 3 THEN PCTABPR.PVENDA3
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 4 THEN PCTABPR.PVENDA4
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 5 THEN PCTABPR.PVENDA5
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 6 THEN PCTABPR.PVENDA6
                                                        WHEN PCECOMMERCEFENREVAN.NUMTABELA_CARTAO = 7 THEN PCTABPR.PVENDA7
                                                        ELSE PCTABPR.PVENDA1
                                                        END * CASE WHEN PCPRODUT.QTUNIT >= PCPRODUT.QTUNITCX
                                                                   THEN 1 
                                                                   WHEN PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'C'
                                                                   THEN PCPRODUT.QTUNITCX 
                                                                   WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'M') AND NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) > 0
                                                                   THEN NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0))
                                                                   ELSE 1
                                                         END,2) PVENDACARTAO
                                    
                                           , ROUND(GREATEST((PKG_ESTOQUE.ESTOQUE_DISPONIVEL(PCEST.CODPROD, PCEST.CODFILIAL,NULL, TRUNC(SYSDATE))) 
                                                     / (CASE WHEN PCPRODUT.QTUNIT >= PCPRODUT.QTUNITCX THEN 1 WHEN PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'C' THEN PCPRODUT.QTUNITCX  WHEN (PCPRODUT.EMBVENDAECOMMERCEFENREVAN = 'M') AND NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) > 0 THEN NVL(PCPRODFILIAL.MULTIPLO, NVL(PCPRODUT.MULTIPLO,0)) ELSE 1 END),0),2)  QTDISPONIVELBASE
                                        FROM PCPRODUT
                                           , PCEST
                                           , PCTABPR
                                           , PCFORNEC
                                           , PCFILIAL
                                           , PCCONSUM
                                           , PCECOMMERCEFENREVAN
                                           , PCPRODFILIAL
                                           , PCECOMMERCEFENREVANALIENAR 
                                       WHERE ((PCPRODUT.CODAUXILIAR IS NOT NULL) OR (PCECOMMERCEFENREVANALIENAR.CODAUXILIAR IS NOT NULL))
                                         AND PCPRODUT.CODPROD = PCEST.CODPROD
                                         AND PCTABPR.CODPROD = PCEST.CODPROD
                                         AND PCPRODUT.CODFORNEC = PCECOMMERCEFENREVANALIENAR.CODFORNEC(+)
                                         AND PCPRODUT.CODPROD   = PCECOMMERCEFENREVANALIENAR.CODPROD(+)  
                                         AND PCFILIAL.CODIGO  = PCEST.CODFILIAL
                                         AND PCPRODUT.CODFORNEC = PCFORNEC.CODFORNEC
                                         AND PCTABPR.NUMREGIAO = NVL(PCECOMMERCEFENREVAN.NUMREGIAO,NVL(PCFILIAL.NUMREGIAOPADRAO, PCCONSUM.NUMREGIAOPADRAO))
                                         AND PCFORNEC.USAECOMMERCEFENREVAN = 'S'
                                         AND PCEST.CODFILIAL = NVL(PCECOMMERCEFENREVAN.CODFILIALPRINC, PCECOMMERCEFENREVAN.CODFILIAL)
                                         AND PCEST.CODFILIAL = PCPRODFILIAL.CODFILIAL
                                         AND PCEST.CODPROD = PCPRODFILIAL.CODPROD
                                         AND PCTABPR.PVENDA1 > 0
                                         AND PCTABPR.PVENDA2 > 0
                                         AND PCTABPR.PVENDA3 > 0
                                         AND PCTABPR.PVENDA4 > 0
                                         AND PCTABPR.PVENDA5 > 0
                                         AND PCTABPR.PVENDA6 > 0
                                         AND PCTABPR.PVENDA7 > 0
                                ) A
                             WHERE 1=1";

            // Unlike the package query, a row here needs either a product CODAUXILIAR or a
            // replacement from PCECOMMERCEFENREVANALIENAR. CODAUXILIAR appends 'C' and QTUNIT when
            // QTUNIT >= QTUNITCX and QTUNIT is not 1. It appends 'C' and QTUNITCX for flag 'C'
            // when QTUNITCX is above 1, and 'C' and the multiple for flag 'M', so code 123 with
            // multiple 4 becomes 123C4. USAECOMMERCEFENREVAN is the product flag, or 'N' when that
            // flag is null. The price region rule and the rule that all seven PVENDA values exceed
            // 0 match the package query.
            return strSQL;

        }

        #endregion
    }
}
