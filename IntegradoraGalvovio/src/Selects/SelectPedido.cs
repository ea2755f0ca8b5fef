/*
 * Reads e-commerce order status rows from Oracle and maps each row onto a SelectPedido whose
 * properties carry XML element names and column metadata. GetSelect returns one fixed query, and
 * Listar passes it with a caller's where filter to a Persistencia opened on
 * OracleObjeto.GetStringConnection; Existe checks a where filter through the same kind of
 * Persistencia. The query derives the branch, a payment-type code and a three-letter e-commerce
 * status from the order, its invoice, its load and any cancellation record. It then drops every
 * row whose status is 'X'.
 */
using System;
using System.ComponentModel;
using Integradora.BancoDados;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Integradora.Galvovio.Selects
{
    /// <summary>
    /// Serialized XML uses SELECTPEDIDO as the type name, so renaming the class does not change the
    /// XML.
    /// </summary>
    [XmlType("SELECTPEDIDO")]
    public class SelectPedido : OracleSelect
    {
        /// <summary>
        /// Filled from PCPEDCTEMP.ROWID, so it points at the temporary order row rather than at a
        /// PCPEDC row.
        /// </summary>
        private string oid;
        private decimal numped;
        private decimal numpedrca;
        private decimal numpedweb;
        private string numpedcli;
        private decimal numnota;
        /// <summary>
        /// NVL turns this into 0 when the order has no matching PCPEDC row.
        /// </summary>
        private decimal numitens;
        /// <summary>
        /// Taken from CODFILIALPRINC, else CODFILIALNF, else CODFILIAL of the temporary order; for
        /// example, nulls in the first two and '01' in the third give '01'. PCFILIAL is joined on
        /// CODFILIALNF or CODFILIAL only, so when CODFILIALPRINC is set this value can differ from
        /// the branch whose CGC fills Cnpj_emissor.
        /// </summary>
        private string codfilial;
        /// <summary>
        /// Falls back to 'C' when the DADOSPEDIDO outer join finds no row, and DADOSPEDIDO keeps
        /// only positions M, F, L, B, C and P, so the value is always one of those six letters.
        /// </summary>
        private string posicao;
        private string posicaoecommerce;
        private string chavenfe;
        private string serie;
        private string cnpj_emissor;
        private string tipopagamento;
        /// <summary>
        /// Uses PCNFSAID.DTHORANFE, or DTFAT when that column is null.
        /// </summary>
        private DateTime dthoranfe;
        /// <summary>
        /// Uses PCNFSAID.DTCANHOTO when present, otherwise the load's PCCARREG.DTFECHA. A non-null
        /// value here, together with position F and NUMCAR above 0, yields status ENT.
        /// </summary>
        private DateTime dtfecha;
        /// <summary>
        /// PCNFCAN is outer-joined on NUMPED, so this column is empty for orders with no row there.
        /// </summary>
        private DateTime datacanc;

        [XmlElement(ElementName = "OID", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 10)]
        public string OID
        {
            get { return oid; }
            set { oid = value; }
        }

        [XmlElement(ElementName = "NUMPED", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Numped
        {
            get { return numped; }
            set { numped = value; }
        }

        [XmlElement(ElementName = "NUMPEDRCA", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Numpedrca
        {
            get { return numpedrca; }
            set { numpedrca = value; }
        }

        [XmlElement(ElementName = "NUMPEDWEB", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Numpedweb
        {
            get { return numpedweb; }
            set { numpedweb = value; }
        }

        [XmlElement(ElementName = "NUMPEDCLI", DataType = "VARCHAR2", IsNullable = true)]
        [DataObjectField(false, false, true, 50)]
        public string Numpedcli
        {
            get { return numpedcli; }
            set { numpedcli = value; }
        }

        [XmlElement(ElementName = "NUMNOTA", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Numnota
        {
            get { return numnota; }
            set { numnota = value; }
        }

        [XmlElement(ElementName = "NUMITENS", DataType = "NUMBER", IsNullable = true)]
        [DataObjectField(false, false, true, 20)]
        public decimal Numitens
        {
            get { return numitens; }
            set { numitens = value; }
        }

        [XmlElement(ElementName = "CODFILIAL", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 2)]
        public string Codfilial
        {
            get { return codfilial; }
            set { codfilial = value; }
        }

        [XmlElement(ElementName = "POSICAO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 1)]
        public string Posicao
        {
            get { return posicao; }
            set { posicao = value; }
        }

        /// <summary>
        /// The CASE tests run in order and the first match wins. Position M gives WMS. Position F
        /// gives ENT when the order is on a load and DTFECHA is set, otherwise NFS when an invoice
        /// key exists; an F order with neither falls to 'X' and is dropped. L, B and P give MAP. C
        /// gives MNA when the PCNFCAN reason equals the credit-limit text, otherwise CANB when the
        /// sale condition is '5', otherwise CAN. For example, F with NUMCAR 0 and CHAVENFE set
        /// gives NFS.
        /// </summary>
        [XmlElement(ElementName = "POSICAOECOMMERCE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 3)]
        public string Posicaoecommerce
        {
            get { return posicaoecommerce; }
            set { posicaoecommerce = value; }
        }

        [XmlElement(ElementName = "CHAVENFE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 100)]
        public string Chavenfe
        {
            get { return chavenfe; }
            set { chavenfe = value; }
        }

        [XmlElement(ElementName = "SERIE", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 3)]
        public string Serie
        {
            get { return serie; }
            set { serie = value; }
        }

        /// <summary>
        /// Holds the branch CGC with every non-digit removed, so '12.345/6-7' becomes '1234567'.
        /// </summary>
        [XmlElement(ElementName = "CNPJ_EMISSOR", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 20)]
        public string Cnpj_emissor
        {
            get { return cnpj_emissor; }
            set { cnpj_emissor = value; }
        }

        /// <summary>
        /// Found by comparing the payment plan with the branch's plan codes in PCECOMMERCEFENREVAN,
        /// in the order AV, 07, 14, 21, 28, CC, TR, else 'X'. The plan comes from BASE when such a
        /// row exists: another PCPEDCTEMP row with the same NUMPEDRCA, a different NUMPED and
        /// CONDVENDA 1. Otherwise it comes from the order itself. An 'X' here does not drop the
        /// row; only the status filter does.
        /// </summary>
        [XmlElement(ElementName = "TIPOPAGAMENTO", DataType = "VARCHAR2", IsNullable = false)]
        [DataObjectField(false, false, false, 2)]
        public string Tipopagamento
        {
            get { return tipopagamento; }
            set { tipopagamento = value; }
        }

        [XmlElement(ElementName = "DTHORANFE", DataType = "DATE", IsNullable = false)]
        [DataObjectField(false, false, false, 7)]
        public DateTime Dthoranfe
        {
            get { return dthoranfe; }
            set { dthoranfe = value; }
        }

        [XmlElement(ElementName = "DTFECHA", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, false, 7)]
        public DateTime Dtfecha
        {
            get { return dtfecha; }
            set { dtfecha = value; }
        }

        [XmlElement(ElementName = "DATACANC", DataType = "DATE", IsNullable = true)]
        [DataObjectField(false, false, false, 7)]
        public DateTime Datacanc
        {
            get { return datacanc; }
            set { datacanc = value; }
        }

        /// <summary>
        /// The query text is the same whatever Config holds; the where string is handed to
        /// Persistencia.Listar as given, next to that text.
        /// </summary>
        public static List<SelectPedido> Listar(string where, Biblioteca.Dictionaries.Configurador Config)
        {
            Persistencia persis = new Persistencia(OracleObjeto.GetStringConnection());
            return persis.Listar<SelectPedido>(GetSelect(), where);
        }

        public static List<SelectPedido> Listar()
        {
            // '1=1' is a filter that matches every row, and Listar does not read the null Config.
            return Listar("1=1", null);
        }

        /// <summary>
        /// Only the where filter and the type argument are passed; GetSelect is not called here.
        /// </summary>
        public static bool Existe(string where)
        {
            Persistencia persis = new Persistencia(OracleObjeto.GetStringConnection());
            return persis.Existe<SelectPedido>(where);
        }

        /// <summary>
        /// Oracle's (+) marks the optional side of each outer join: DADOSPEDIDO, BASE and PCNFCAN
        /// may be missing for an order, while PCFILIAL and PCECOMMERCEFENREVAN must match. An order
        /// whose branch has no PCECOMMERCEFENREVAN row is therefore never returned. The outer
        /// SELECT wraps the inner one so that its WHERE can refer to the computed POSICAOECOMMERCE
        /// alias.
        /// </summary>
        public static string GetSelect()
        {
            // Inside DADOSPEDIDO, PCPEDC rows with NUMPED 0 or a position outside M, F, L, B, C
            // and P are left out. The invoice and the load are optional, so an order not yet
            // invoiced still appears, with null CHAVENFE, NUMNOTA and SERIE.
            string select = @"SELECT  A.*
                                 --'SELECTPEDIDO', A.CODFILIAL, OID, SYSDATE
                                FROM (SELECT PCPEDCTEMP.ROWID OID
                                           , PCPEDCTEMP.NUMPED
                                           , PCPEDCTEMP.NUMPEDRCA
                                           , PCPEDCTEMP.NUMPEDCLI
                                           , PCPEDCTEMP.NUMPEDWEB
                                           , DADOSPEDIDO.NUMNOTA
                                           , NVL(DADOSPEDIDO.NUMITENS, 0) NUMITENS
                                           , NVL(DADOSPEDIDO.POSICAO, 'C') POSICAO
                                           , NVL(PCPEDCTEMP.CODFILIALPRINC, NVL(PCPEDCTEMP.CODFILIALNF, PCPEDCTEMP.CODFILIAL)) CODFILIAL
                                           , DADOSPEDIDO.CHAVENFE
                                           , DADOSPEDIDO.SERIE
                                           , DADOSPEDIDO.DTFECHA
                                           , PCNFCAN.DATACANC
                                           , NVL(DADOSPEDIDO.DTHORANFE, DADOSPEDIDO.DTFAT) DTHORANFE
                                           , REGEXP_REPLACE(PCFILIAL.CGC, '[^0-9]', '') CNPJ_EMISSOR
                                           , CASE WHEN NVL(BASE.CODPLPAG, PCPEDCTEMP.CODPLPAG) = PCECOMMERCEFENREVAN.CODPLPAG_AVISTA THEN 'AV'
                                                  WHEN NVL(BASE.CODPLPAG, PCPEDCTEMP.CODPLPAG) = PCECOMMERCEFENREVAN.CODPLPAG_07DIAS THEN '07'
                                                  WHEN NVL(BASE.CODPLPAG, PCPEDCTEMP.CODPLPAG) = PCECOMMERCEFENREVAN.CODPLPAG_14DIAS THEN '14'
                                                  WHEN NVL(BASE.CODPLPAG, PCPEDCTEMP.CODPLPAG) = PCECOMMERCEFENREVAN.CODPLPAG_21DIAS THEN '21'
                                                  WHEN NVL(BASE.CODPLPAG, PCPEDCTEMP.CODPLPAG) = PCECOMMERCEFENREVAN.CODPLPAG_28DIAS THEN '28'
                                                  WHEN NVL(BASE.CODPLPAG, PCPEDCTEMP.CODPLPAG) = PCECOMMERCEFENREVAN.CODPLPAG_CARTAO THEN 'CC'
                                                  WHEN NVL(BASE.CODPLPAG, PCPEDCTEMP.CODPLPAG) = PCECOMMERCEFENREVAN.CODPLPAG_TROCA THEN 'TR'
                                                  ELSE 'X'
                                             END TIPOPAGAMENTO
                                           , CASE WHEN NVL(DADOSPEDIDO.POSICAO, 'C') = 'M' THEN 'WMS'                                                                                                                                                                                                                          --Separacao
                                                  WHEN NVL(DADOSPEDIDO.POSICAO, 'C') = 'F'
                                                   AND DADOSPEDIDO.NUMCAR > 0
                                                   AND DADOSPEDIDO.DTFECHA IS NOT NULL THEN 'ENT'                                                                                                                                                                                                                   --EntregaConcluida
                                                   WHEN NVL(DADOSPEDIDO.POSICAO, 'C') = 'F'
                                                   AND DADOSPEDIDO.CHAVENFE IS NOT NULL THEN 'NFS'                                                                                                                                                                                                                  --NotaFiscalEmitida
                                                   WHEN NVL(DADOSPEDIDO.POSICAO, 'C') = 'L' THEN 'MAP'                                                                                                                                                                                                              --LimiteCreditoAprovado
                                                   WHEN NVL(DADOSPEDIDO.POSICAO, 'C') = 'B' THEN 'MAP'                                                                                                                                                                                                             --LimiteCreditoReprovado
                                                   WHEN NVL(DADOSPEDIDO.POSICAO, 'C') = 'C' AND PCNFCAN.MOTIVO = 'Cliente sem limite de crédito' THEN 'MNA'  
                                                   WHEN NVL(DADOSPEDIDO.POSICAO, 'C') = 'C' AND NVL(DADOSPEDIDO.CONDVENDA, PCPEDCTEMP.CONDVENDA) = '5' THEN 'CANB'
                                                   WHEN NVL(DADOSPEDIDO.POSICAO, 'C') = 'C' THEN 'CAN'
                                                   WHEN NVL(DADOSPEDIDO.POSICAO, 'C') = 'P' THEN 'MAP'
                                                   ELSE 'X'
                                             END POSICAOECOMMERCE
                                        FROM PCPEDCTEMP
                                           , PCPEDCTEMP BASE
                                           , (SELECT PCPEDC.NUMPED
                                                   , PCPEDC.POSICAO
                                                   , PCNFSAID.CHAVENFE
                                                   , NVL(PCNFSAID.DTCANHOTO ,PCCARREG.DTFECHA) DTFECHA
                                                   , PCCARREG.NUMCAR
                                                   , PCNFSAID.NUMNOTA
                                                   , PCNFSAID.DTHORANFE
                                                   , PCNFSAID.DTFAT
                                                   , PCNFSAID.SERIE
                                                   , PCPEDC.NUMITENS
                                                   , PCPEDC.CONDVENDA
                                                FROM PCPEDC
                                                   , PCNFSAID   
                                                   , PCCARREG
                                               WHERE PCPEDC.POSICAO IN ('M', 'F', 'L', 'B', 'C', 'P')
                                                 AND PCPEDC.NUMPED <> 0
                                                 AND PCPEDC.NUMPED = PCNFSAID.NUMPED(+)
                                                 AND PCPEDC.NUMCAR = PCCARREG.NUMCAR(+)
                                              ) DADOSPEDIDO
                                           , PCFILIAL
                                           , PCECOMMERCEFENREVAN
                                           , PCNFCAN
                                       WHERE NVL(PCPEDCTEMP.CODFILIALNF, PCPEDCTEMP.CODFILIAL) = PCFILIAL.CODIGO
                                         AND NVL(PCPEDCTEMP.CODFILIALPRINC, PCFILIAL.CODIGO) = PCECOMMERCEFENREVAN.CODFILIAL
                                         AND PCPEDCTEMP.NUMPED = DADOSPEDIDO.NUMPED(+)
                                         AND PCPEDCTEMP.NUMPEDRCA = BASE.NUMPEDRCA(+)
                                         AND PCPEDCTEMP.NUMPED <> BASE.NUMPED(+)
                                         AND PCPEDCTEMP.NUMPED = PCNFCAN.NUMPED(+)
                                         AND BASE.CONDVENDA(+) = 1
                                          ) A
                               WHERE A.POSICAOECOMMERCE <> 'X'
                             ";
            return select;
        }
    }
}
