-- Stands in for the ERP's Oracle database schema (tables PC*, views VIEW_OL_*), as PostgreSQL 15
-- with orafce: every table, column and view the integration reads or writes, typed as Oracle has
-- them (NUMBER as numeric, DATE as timestamp(0), VARCHAR2 as varchar, CLOB as text).
-- Names are unquoted, so they fold to lower case and the code's upper-case SQL finds them.
-- Loaded by ./start into a fresh database; the ERP routines are in routines.sql.

SET search_path = public, oracle, pg_catalog;

-- Oracle's ROWID: every table has a text column ROWID with a unique, stable value. The code reads it,
-- filters on it (OID = '...', rowid = '...') and keeps it in PCECOMMERCEFENREVANFILA.ID.
CREATE SEQUENCE erp_rowid_seq;

CREATE FUNCTION erp_rowid() RETURNS text LANGUAGE sql AS
$$ SELECT 'AAA' || pg_catalog.lpad(pg_catalog.upper(pg_catalog.to_hex(nextval('erp_rowid_seq'))), 15, '0') $$;

CREATE TABLE PCBLOQUEIOSPEDIDO (
    CODFUNCLIBERA numeric,
    DTLIBERA      timestamp(0),
    MOTIVO        varchar,
    NUMPED        numeric,
    STATUS        varchar(1),
    ROWID         text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCCARREG (
    DTFECHA timestamp(0),
    NUMCAR  numeric,
    ROWID   text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCCIDADE (
    CODCIDADE  numeric,
    NOMECIDADE varchar,
    UF         varchar(2),
    ROWID      text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCCLIENT (
    ACEITACHTERCEIROS         varchar(1),
    ACEITAVENDAFRACAO         varchar(1),
    AGREGARVALORSTDESCFIN     varchar(1),
    ANVISA                    varchar(1),
    APLICADESCNF              varchar(1),
    APLICREDBASEICMSTRANSP    varchar(1),
    ATENDEDOMINGO             varchar(1),
    ATENDEQUARTA              varchar(1),
    ATENDEQUINTA              varchar(1),
    ATENDESABADO              varchar(1),
    ATENDESEGUNDA             varchar(1),
    ATENDESEXTA               varchar(1),
    ATENDETERCA               varchar(1),
    ATUALIZASALDOCCDESCFIN    varchar(1),
    BAIRROCOB                 varchar,
    BAIRROCOM                 varchar,
    BAIRROENT                 varchar,
    BLOQREMCOB                varchar(1),
    BLOQUEIO                  varchar(1),
    BLOQUEIOSEFAZ             varchar(1),
    BLOQUEIOSEFAZPED          varchar(1),
    BLOQVENDAPF               varchar(1),
    CEPCOB                    varchar,
    CEPCOM                    varchar,
    CEPENT                    varchar,
    CGCENT                    varchar(18),
    CLICRM                    varchar(1),
    CLIENTE                   varchar,
    CLIENTEDAN                varchar(1),
    CLIENTEFONTEST            varchar(1),
    CLIENTEMONITORADO         varchar(1),
    CLIENTPROTESTO            varchar(1),
    CODATV1                   numeric,
    CODCIDADE                 numeric,
    CODCLI                    numeric,
    CODCLIPRINC               numeric,
    CODCLIWEB                 numeric,
    CODCOB                    varchar(4),
    CODCONTAB                 varchar(12),
    CODFILIALNF               varchar(2),
    CODFUNCCAD                numeric,
    CODFUNCCADASTRO           numeric,
    CODFUNCULTALTER           numeric,
    CODPAIS                   numeric,
    CODPLPAG                  numeric,
    CODPRACA                  numeric,
    CODSUFRAMA                varchar,
    CODUSUR1                  numeric,
    CODUSUR2                  numeric,
    CODUSUR3                  numeric,
    CODUSURECOMMERCE          numeric,
    COMPLEMENTOCOB            varchar,
    COMPLEMENTOCOM            varchar,
    COMPLEMENTOENT            varchar,
    CONDVENDA1                varchar(1),
    CONSUMIDORFINAL           varchar(1),
    CONTRIBUINTE              varchar(1),
    DTCADASTRO                timestamp(0),
    DTEXCLUSAO                timestamp(0),
    DTIMPORTINTEGRACAO        timestamp(0),
    DTPRIMCOMPRA              timestamp(0),
    DTULTALTER                timestamp(0),
    DTULTVISITA               timestamp(0),
    EMAIL                     varchar,
    EMAILNFE                  varchar,
    ENDERCOB                  varchar,
    ENDERCOM                  varchar,
    ENDERENT                  varchar,
    ESTCOB                    varchar(2),
    ESTCOM                    varchar(2),
    ESTCONJUGE                varchar(2),
    ESTEMPR                   varchar(2),
    ESTENT                    varchar(2),
    FANTASIA                  varchar,
    FRETEDESPACHO             varchar(1),
    HORACADASTRO              timestamp(0),
    IEENT                     varchar,
    IEST                      varchar,
    INSCESTADUAL              varchar,
    ISENCAOSUFRAMA            varchar(1),
    LIMCRED                   numeric,
    MUNICCOB                  varchar,
    MUNICCOM                  varchar,
    MUNICENT                  varchar,
    NUMEROCOB                 varchar,
    NUMEROCOM                 varchar,
    NUMEROENT                 varchar,
    RG                        varchar,
    SEXO                      varchar(1),
    SIMPLESNACIONAL           varchar(1),
    SITUACAOECOMMERCEFENREVAN varchar(3),
    TELCELENT                 varchar,
    TELCOB                    varchar,
    TELCOM                    varchar,
    TELENT                    varchar,
    TIPOFJ                    varchar(1),
    TV10USACUSTOPRODUTO       varchar(1),
    ROWID                     text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCCOB (
    CODCOB           varchar(4),
    NIVELVENDA       numeric,
    PRAZOMAXIMOVENDA numeric,
    ROWID            text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCCOBPLPAG (
    CODCOB   varchar(4),
    CODPLPAG numeric,
    ROWID    text NOT NULL DEFAULT erp_rowid() UNIQUE
);

-- Sales conditions of the medicine mode (VIEW_OL_CONDVENDA).
CREATE TABLE PCCONDICAOVENDA (
    CODCONDICAOVENDA numeric,
    DESCRICAO        varchar,
    DTVALIDFINAL     timestamp(0),
    DTVALIDINICIAL   timestamp(0),
    ROWID            text NOT NULL DEFAULT erp_rowid() UNIQUE
);

-- General parameters: a single row, cross-joined by the queries.
CREATE TABLE PCCONSUM (
    CGCCLIEXCLUSIVO             varchar(1),
    NUMCASASDECVENDA            integer,
    NUMREGIAOPADRAO             numeric,
    PROXNUMCLI                  numeric,
    UTILIZACONTROLEMEDICAMENTOS varchar(1),
    ROWID                       text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCCORTEI (
    CODPROD numeric,
    MOTIVO  varchar,
    NUMPED  numeric,
    ROWID   text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCDEPTO (
    CODEPTO   numeric,
    DESCRICAO varchar,
    ROWID     text NOT NULL DEFAULT erp_rowid() UNIQUE
);

-- Discounts; the rows with a CODCONDICAOVENDA are the products of a sales condition
-- (VIEW_OL_CONDVENDAPROD, and VIEW_OL_CONDVENDAPROD_FAIXA when QTINI and QTFIM are set).
CREATE TABLE PCDESCONTO (
    CODCLI           numeric,
    CODCONDICAOVENDA numeric,
    CODFILIAL        varchar(2),
    CODPROD          numeric,
    CODPROMOCAOMED   numeric,
    NUMREGIAO        numeric,
    PERCBONIFICVENDA numeric,
    PERCDESC         numeric,
    PERCDESCFIN      numeric,
    PERCDESCMAX      numeric,
    PRECOPROMOCIONAL numeric,
    QTFIM            numeric,
    QTINI            numeric,
    TIPOPROMOCAO     varchar(1),
    VLST             numeric,
    ROWID            text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCDOCELETRONICO (
    MOVIMENTO    varchar(1),
    NUMTRANSACAO numeric,
    XMLNFE       text,
    ROWID        text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCECOMMERCEFENREVAN (
    CODATIVI              numeric,
    CODCOB_07DIAS         varchar(4),
    CODCOB_14DIAS         varchar(4),
    CODCOB_21DIAS         varchar(4),
    CODCOB_28DIAS         varchar(4),
    CODCOB_AVISTA         varchar(4),
    CODCOB_BONIFICACAO    varchar(4),
    CODCOB_CARTAO         varchar(4),
    CODCOB_TROCA          varchar(4),
    CODCONTABCLIENTE      varchar(12),
    CODDISTRIB            varchar(4),
    CODFILIAL             varchar(2),
    CODFILIALPRINC        varchar(2),
    CODMOTBLOQUEIO_AVISTA numeric,
    CODMOTBLOQUEIO_CARTAO numeric,
    CODPLPAG_07DIAS       numeric,
    CODPLPAG_14DIAS       numeric,
    CODPLPAG_21DIAS       numeric,
    CODPLPAG_28DIAS       numeric,
    CODPLPAG_AVISTA       numeric,
    CODPLPAG_BONIFICACAO  numeric,
    CODPLPAG_CARTAO       numeric,
    CODPLPAG_TROCA        numeric,
    CODPRACA              numeric,
    CODUSUARIOALT         numeric,
    CODUSUARIOINC         numeric,
    CODUSUR               numeric,
    DTALTERACAO           timestamp(0),
    DTINCLUSAO            timestamp(0),
    HOMOLOGACAO           varchar(1),
    HOMOLOGASENHA         varchar(50),
    HOMOLOGAUSUARIO       varchar(50),
    HOMOLOGAWSDLCLIENTE   varchar(200),
    HOMOLOGAWSDLESTOQUE   varchar(200),
    HOMOLOGAWSDLLIMITE    varchar(200),
    HOMOLOGAWSDLPOSICAO   varchar(200),
    HOMOLOGAWSDLPRECO     varchar(200),
    MATRICULA             numeric,
    NUMDIASESTOQUE        numeric,
    NUMREGIAO             numeric,
    NUMTABELA_07DIAS      numeric,
    NUMTABELA_14DIAS      numeric,
    NUMTABELA_21DIAS      numeric,
    NUMTABELA_28DIAS      numeric,
    NUMTABELA_AVISTA      numeric,
    NUMTABELA_CARTAO      numeric,
    PRCESTOQUE            numeric,
    PRODUCAOSENHA         varchar(50),
    PRODUCAOUSUARIO       varchar(50),
    PRODUCAOWSDLCLIENTE   varchar(200),
    PRODUCAOWSDLESTOQUE   varchar(200),
    PRODUCAOWSDLLIMITE    varchar(200),
    PRODUCAOWSDLPOSICAO   varchar(200),
    PRODUCAOWSDLPRECO     varchar(200),
    PRODUTO_DISTRIB       varchar(1),
    ROWID                 text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCECOMMERCEFENREVANALIENAR (
    CODAUXILIAR varchar(30),
    CODFORNEC   numeric,
    CODPROD     numeric,
    ROWID       text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCECOMMERCEFENREVANCLIENTE (
    CODCLI     numeric,
    CODFILIAL  varchar(2),
    DTINCLUSAO timestamp(0),
    ROWID      text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCECOMMERCEFENREVANFILA (
    CODFILIAL  varchar(2),
    DTINCLUSAO timestamp(0),
    ID         varchar(50),
    OBSERVACAO varchar(100),
    TABELA     varchar(50),
    ROWID      text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCECOMMERCEFENREVANGLOSSARIO (
    CODIGO  varchar(10),
    ERRO    varchar(1000),
    SOLUCAO varchar(2000),
    ROWID   text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCEMBALAGEM (
    CODAUXILIAR          numeric,
    CODFILIAL            varchar(2),
    CODPROD              numeric,
    DESCRICAOECF         varchar,
    DTINATIVO            timestamp(0),
    QTUNIT               numeric,
    USAECOMMERCEFENREVAN varchar(1),
    ROWID                text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCEST (
    CODFILIAL   varchar(2),
    CODPROD     numeric,
    QTBLOQUEADA numeric,
    QTESTGER    numeric,
    QTGIRODIA   numeric,
    QTRESERV    numeric,
    ROWID       text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCFILIAL (
    BAIRRO                   varchar,
    CEP                      varchar,
    CGC                      varchar(20),
    CIDADE                   varchar,
    CODIGO                   varchar(2),
    DTEXCLUSAO               timestamp(0),
    ENDERECO                 varchar,
    NUMREGIAOPADRAO          numeric,
    RAZAOSOCIAL              varchar,
    UF                       varchar(2),
    UTILIZAVENDAPOREMBALAGEM varchar(1),
    ROWID                    text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCFORNEC (
    CGC                  varchar,
    CODFORNEC            numeric,
    ESTADO               varchar(2),
    FORNECEDOR           varchar,
    USAECOMMERCEFENREVAN varchar(1),
    ROWID                text NOT NULL DEFAULT erp_rowid() UNIQUE
);

-- Order cancellations (written by CancelarPedido).
CREATE TABLE PCNFCAN (
    CODFUNCCANC numeric,
    DATACANC    timestamp(0),
    MOTIVO      varchar,
    NUMPED      numeric,
    ROWID       text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCNFSAID (
    CHAVENFE      varchar(100),
    DTCANHOTO     timestamp(0),
    DTFAT         timestamp(0),
    DTHORANFE     timestamp(0),
    DTSAIDA       timestamp(0),
    NUMNOTA       numeric,
    NUMPED        numeric,
    NUMTRANSVENDA numeric,
    SERIE         varchar(3),
    ROWID         text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPARAMFILIAL (
    CODFILIAL varchar(2),
    NOME      varchar,
    VALOR     varchar,
    ROWID     text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPEDC (
    CODCLI        numeric,
    CODCOB        varchar(4),
    CODFILIAL     varchar(2),
    CODFILIALNF   varchar(2),
    CODPLPAG      numeric,
    CODSUPERVISOR numeric,
    CODUSUR       numeric,
    CONDVENDA     numeric,
    DATA          timestamp(0),
    DTCANCEL      timestamp(0),
    DTENTREGA     timestamp(0),
    DTFAT         timestamp(0),
    INTEGRADORA   numeric,
    NUMCAR        numeric,
    NUMITENS      numeric,
    NUMNOTA       numeric,
    NUMPED        numeric,
    NUMPEDCLI     varchar(20),
    NUMTRANSVENDA numeric,
    OBS           varchar,
    POSICAO       varchar(1),
    TOTPESO       numeric,
    TOTVOLUME     numeric,
    VLATEND       numeric,
    VLDESCONTO    numeric,
    VLFRETE       numeric,
    ROWID         text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPEDCOPERLOG (
    CGCCLI           varchar(18),
    CGCFILIAL        varchar,
    CODCONDICAOVENDA numeric,
    CODPRAZO         varchar,
    CODUSUR          numeric,
    CONDVENDA        numeric,
    DTINCLUSAO       timestamp(0),
    INTEGRADORA      numeric,
    NUMPEDCLI        varchar,
    NUMPEDVAN        varchar(15),
    OBSERVACAO       varchar,
    ORIGEMPEDIDO     varchar(1),
    PRECOCOMST       varchar(1),
    STATUS           varchar(2),
    TIPOPRAZO        varchar,
    ROWID            text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPEDCTEMP (
    BAIXAESTCLI          varchar(1),
    BAIXAESTLOJA         varchar(1),
    CODAUTORIZACAOTEF    numeric,
    CODCLI               numeric,
    CODCOB               varchar(4),
    CODCONDICAOVENDA     numeric,
    CODFILIAL            varchar(2),
    CODFILIALNF          varchar(2),
    CODFILIALPRINC       varchar(2),
    CODPLPAG             numeric,
    CODUSUR              numeric,
    CONDVENDA            numeric,
    DATA                 timestamp(0),
    DTABERTURAPEDPALM    timestamp(0),
    DTENTREGA            timestamp(0),
    DTFECHAMENTOPEDPALM  timestamp(0),
    DTIMPORTACAO         timestamp(0),
    DTINCLUSAO           timestamp(0),
    FRETEDESPACHO        varchar(1),
    HORA                 numeric,
    IMPORTADO            varchar(1),
    INTEGRADORA          numeric,
    MINUTO               numeric,
    NUMITENS             numeric,
    NUMPED               numeric,
    NUMPEDCLI            varchar(50),
    NUMPEDORIGEM         numeric,
    NUMPEDRCA            numeric,
    NUMPEDWEB            numeric,
    OBSERVACAO_PC        varchar,
    ORIGEMPED            varchar(1),
    SERIEMANIF           varchar(2),
    TIPOINTEGRACAO       varchar(1),
    TRANSACAO            numeric,
    VALIDARNIVELVENDA    varchar(1),
    VLDESCONTOCUPOM      numeric,
    VLDESCONTOFINANCEIRO numeric,
    VLENTRADA            numeric,
    VLFRETE              numeric,
    VLFRETENF            numeric,
    VLOUTRASDESP         numeric,
    VLTROCO              numeric,
    ROWID                text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPEDI (
    BONIFIC     varchar(1),
    CODAUXILIAR numeric,
    CODPROD     numeric,
    NUMPED      numeric,
    NUMSEQ      numeric,
    PERBONIFIC  numeric,
    PERDESC     numeric,
    PERDESCFIN  numeric,
    PVENDA      numeric,
    QT          numeric,
    QTFALTA     numeric,
    ST          numeric,
    VLBONIFIC   numeric,
    VLDESCCOM   numeric,
    VLDESCFIN   numeric,
    ROWID       text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPEDIOPERLOG (
    CGCCLI            varchar(18),
    CODINTEGRACAO     numeric,
    CODPROMOCAOMED    numeric,
    DTINCLUSAO        timestamp(0),
    INTEGRADORA       numeric,
    NUMPEDVAN         varchar(15),
    NUMSEQ            numeric,
    PERCDESC          numeric,
    PRECO             numeric,
    QT                numeric,
    ST                numeric,
    TIPOCODINTEGRACAO numeric,
    VLREPASSE         numeric,
    ROWID             text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPEDITEMP (
    BONIFIC         varchar(1),
    CODAUXILIAR     numeric,
    CODCLI          numeric,
    CODFILIALRETIRA varchar(2),
    CODPLPAG        numeric,
    CODPROD         numeric,
    CODUSUR         numeric,
    DATA            timestamp(0),
    DTINCLUSAO      timestamp(0),
    EANCODPROD      numeric,
    FATORCONVERSAO  numeric,
    IDKITPRODUTO    varchar,
    INTEGRADORA     numeric,
    LOCALIZACAO     varchar,
    NUMPEDCLI       varchar(50),
    NUMPEDRCA       numeric,
    NUMPEDWEB       numeric,
    NUMSEQ          numeric,
    OBSERVACAO_PC   varchar,
    PERDESC         numeric,
    PESOBRUTO       numeric,
    PORIGINAL       numeric,
    PTABELA         numeric,
    PVENDA          numeric,
    QT              numeric,
    QTUNITEMB       numeric,
    QT_FATURADA     numeric,
    TIPOINTEGRACAO  varchar(1),
    TRANSACAO       numeric,
    ROWID           text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPLPAG (
    CODPLPAG    numeric,
    DESCRICAO   varchar,
    NUMDIAS     numeric,
    NUMPARCELAS numeric,
    NUMPR       numeric,
    PRAZO1      numeric,
    PRAZO10     numeric,
    PRAZO11     numeric,
    PRAZO12     numeric,
    PRAZO2      numeric,
    PRAZO3      numeric,
    PRAZO4      numeric,
    PRAZO5      numeric,
    PRAZO6      numeric,
    PRAZO7      numeric,
    PRAZO8      numeric,
    PRAZO9      numeric,
    STATUS      varchar(1),
    TIPOPRAZO   varchar(1),
    VLMINPEDIDO numeric,
    ROWID       text NOT NULL DEFAULT erp_rowid() UNIQUE
);

-- Payment plans of a client, within a sales condition when CODCONDICAOVENDA is set
-- (VIEW_OL_PLANO_PAGTO_CLIENTE, VIEW_OL_CONDVENDACLI).
CREATE TABLE PCPLPAGCLI (
    CODCLI           numeric,
    CODCONDICAOVENDA numeric,
    CODPLPAG         numeric,
    ROWID            text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPRACA (
    CODPRACA  numeric,
    NUMREGIAO numeric,
    PRACA     varchar,
    ROWID     text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPRECOPROM (
    CODCLI           numeric,
    CODCONDICAOVENDA numeric,
    CODPRACA         numeric,
    CODPRECOPROM     numeric,
    CODPROD          numeric,
    DTFIMVIGENCIA    timestamp(0),
    DTINICIOVIGENCIA timestamp(0),
    DTULTALTER       timestamp(0),
    NUMREGIAO        numeric,
    PRECOFIXO        numeric,
    VLST             numeric,
    ROWID            text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPREST (
    CODBARRA         numeric,
    CODCLI           numeric,
    CODCOB           varchar(4),
    CODFILIAL        varchar(2),
    DTCANCEL         timestamp(0),
    DTEMISSAO        timestamp(0),
    DTPAG            timestamp(0),
    DTVENC           timestamp(0),
    DVCONTA          varchar,
    LINHADIG         varchar,
    NUMAGENCIA       varchar,
    NUMBANCO         numeric,
    NUMCONTACORRENTE varchar,
    NUMPED           numeric,
    NUMTRANSVENDA    numeric,
    VALOR            numeric,
    ROWID            text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPRESTTEMP (
    CODCLI         numeric,
    CODCOB         varchar(4),
    CODPLPAG       numeric,
    CODUSUR        numeric,
    CONFIRMADO     varchar(1),
    DTEMISSAO      timestamp(0),
    DTINCLUSAO     timestamp(0),
    IDTITULO       numeric,
    INTEGRADORA    numeric,
    NSUTEF         varchar,
    NUMPEDWEB      numeric,
    PREST          varchar,
    PRESTTEF       varchar,
    TIPOINTEGRACAO varchar(1),
    VALOR          numeric,
    ROWID          text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPRODFILIAL (
    CODFILIAL varchar(2),
    CODPROD   numeric,
    MULTIPLO  numeric,
    ROWID     text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPRODUT (
    CODAUXILIAR               numeric,
    CODAUXILIAR2              numeric,
    CODEPTO                   numeric,
    CODFAB                    varchar(30),
    CODFORNEC                 numeric,
    CODPROD                   numeric,
    CODSEC                    numeric,
    DESCRICAO                 varchar(40),
    DTCADASTRO                timestamp(0),
    DTEXCLUSAO                timestamp(0),
    DTULTALTER                timestamp(0),
    EMBALAGEM                 varchar(12),
    EMBVENDAECOMMERCEFENREVAN varchar(1),
    MULTIPLO                  numeric,
    OBS                       varchar,
    PESOBRUTO                 numeric,
    QTUNIT                    numeric,
    QTUNITCX                  numeric,
    UNIDADE                   varchar,
    UNIDADEMASTER             varchar,
    USAECOMMERCEFENREVAN      varchar(1),
    ROWID                     text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCPROMOCAOMED (
    CODPROMOCAOMED numeric,
    DATAFINAL      timestamp(0),
    DATAINICIAL    timestamp(0),
    ROWID          text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCREGIAO (
    NUMREGIAO numeric,
    STATUS    varchar(1),
    UF        varchar(2),
    ROWID     text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCRETCOPERLOG (
    BASEST             numeric,
    CGCCLI             varchar(18),
    CGCFILIAL          varchar,
    CODMOTIVONAOATEND  varchar,
    DESCMOTIVONAOATEND varchar(200),
    DTINCLUSAO         timestamp(0),
    INTEGRADORA        numeric,
    NUMPED             numeric,
    NUMPEDVAN          varchar(15),
    NUMQUEBRA          numeric,
    PRAZOMEDIO         numeric,
    QTITENSATEND       numeric,
    QTITENSNAOATEND    numeric,
    QTUNIDATEND        numeric,
    QTUNIDNAOATEND     numeric,
    SITATEND           varchar,
    VALORDESCONTO      numeric,
    VALORLIQUIDO       numeric,
    VALORST            numeric,
    ROWID              text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCRETIOPERLOG (
    CGCCLI             varchar(18),
    CODINTEGRACAO      numeric,
    CODMOTIVONAOATEND  varchar(20),
    DESCMOTIVONAOATEND varchar,
    DTINCLUSAO         timestamp(0),
    INTEGRADORA        numeric,
    NUMPEDVAN          varchar(15),
    NUMQUEBRA          numeric,
    NUMSEQ             numeric,
    PERCDESC           numeric,
    PRECOBRUTO         numeric,
    PRECOLIQUIDO       numeric,
    QTATEND            numeric,
    QTNAOATEND         numeric,
    SITATEND           varchar,
    TIPOCODINTEGRACAO  numeric,
    VLREPASSE          numeric,
    VLST               numeric,
    ROWID              text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCSECAO (
    CODSEC    numeric,
    DESCRICAO varchar,
    ROWID     text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCTABPR (
    CODPROD   numeric,
    NUMREGIAO numeric,
    PVENDA1   numeric,
    PVENDA2   numeric,
    PVENDA3   numeric,
    PVENDA4   numeric,
    PVENDA5   numeric,
    PVENDA6   numeric,
    PVENDA7   numeric,
    VLST      numeric,
    ROWID     text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCUSUARI (
    CGC        varchar,
    CODDISTRIB varchar(4),
    CODFILIAL  varchar(2),
    CODUSUR    numeric,
    CPF        varchar,
    EMAIL      varchar,
    NOME       varchar,
    TELEFONE1  varchar,
    ROWID      text NOT NULL DEFAULT erp_rowid() UNIQUE
);

-- Written by the integration's own log and heartbeat classes.
CREATE TABLE PCECOMMERCEFENREVANLOG (
    DATA     timestamp(0),
    ORIGEM   varchar(200),
    METODO   varchar(200),
    MENSAGEM text,
    ROWID    text NOT NULL DEFAULT erp_rowid() UNIQUE
);

CREATE TABLE PCECOMMERCEFENREVANSERVICO (
    TIPO             varchar(50),
    DTULTIMAEXECUCAO timestamp(0),
    ROWID            text NOT NULL DEFAULT erp_rowid() UNIQUE
);

-- The parameter row every installation has; PROXNUMCLI is the next client code.
INSERT INTO PCCONSUM (PROXNUMCLI, NUMCASASDECVENDA) VALUES (1, 2);

-- Views of the medicine mode ("QUARETRA" system), over the tables above.
CREATE VIEW VIEW_OL_CLIENTE AS
SELECT CAST('QUARETRA' AS varchar) CODSISTEMA, CODCLI, CGCENT
  FROM PCCLIENT;

CREATE VIEW VIEW_OL_CONDVENDA AS
SELECT CAST('QUARETRA' AS varchar) CODSISTEMA, CODCONDICAOVENDA, DESCRICAO, DTVALIDINICIAL, DTVALIDFINAL
  FROM PCCONDICAOVENDA;

CREATE VIEW VIEW_OL_CONDVENDACLI AS
SELECT CAST('QUARETRA' AS varchar) CODSISTEMA, CODCLI, CODCONDICAOVENDA, CODPLPAG
  FROM PCPLPAGCLI
 WHERE CODCONDICAOVENDA IS NOT NULL;

-- PRECO and PRECOFABRICA are the price table's first price, VLSTPRECO its tax on that price.
CREATE VIEW VIEW_OL_CONDVENDAPROD AS
SELECT CAST('QUARETRA' AS varchar) CODSISTEMA, D.CODCONDICAOVENDA, D.CODFILIAL, D.CODPROD,
       D.CODPROMOCAOMED, D.NUMREGIAO, D.TIPOPROMOCAO, D.PERCDESC, D.PERCDESCFIN, D.PERCBONIFICVENDA,
       D.PRECOPROMOCIONAL, T.PVENDA1 PRECO, T.PVENDA1 PRECOFABRICA, D.VLST, T.VLST VLSTPRECO
  FROM PCDESCONTO D
  LEFT JOIN PCTABPR T ON T.CODPROD = D.CODPROD AND T.NUMREGIAO = D.NUMREGIAO
 WHERE D.CODCONDICAOVENDA IS NOT NULL
   AND D.QTINI IS NULL
   AND D.QTFIM IS NULL;

CREATE VIEW VIEW_OL_CONDVENDAPROD_FAIXA AS
SELECT CAST('QUARETRA' AS varchar) CODSISTEMA, D.CODCONDICAOVENDA, D.CODFILIAL, D.CODPROD,
       D.NUMREGIAO, D.QTINI QTINICIAL, D.QTFIM QTFINAL, D.TIPOPROMOCAO, D.PERCDESC, D.PERCDESCFIN,
       D.PERCBONIFICVENDA, D.PRECOPROMOCIONAL, T.PVENDA1 PRECO, T.PVENDA1 PRECOFABRICA, D.VLST
  FROM PCDESCONTO D
  LEFT JOIN PCTABPR T ON T.CODPROD = D.CODPROD AND T.NUMREGIAO = D.NUMREGIAO
 WHERE D.CODCONDICAOVENDA IS NOT NULL
   AND D.QTINI IS NOT NULL
   AND D.QTFIM IS NOT NULL;

-- A plan with no client branch ('99') serves every branch.
CREATE VIEW VIEW_OL_PLANO_PAGTO_CLIENTE AS
SELECT CAST('QUARETRA' AS varchar) CODSISTEMA, L.CODCONDICAOVENDA, L.CODCLI, C.CGCENT,
       CAST(COALESCE(C.CODFILIALNF, '99') AS varchar(2)) CODFILIAL, L.CODPLPAG, P.DESCRICAO,
       P.NUMPARCELAS QTDEPARCELAS, P.TIPOPRAZO, P.NUMDIAS PRAZOMEDIO
  FROM PCPLPAGCLI L
  JOIN PCCLIENT C ON C.CODCLI = L.CODCLI
  JOIN PCPLPAG P ON P.CODPLPAG = L.CODPLPAG;

CREATE VIEW VIEW_OL_PRODUTO AS
SELECT CODPROD, CODAUXILIAR
  FROM PCPRODUT;

CREATE VIEW VIEW_OL_VENDEDOR AS
SELECT CAST('QUARETRA' AS varchar) CODSISTEMA, CODUSUR, NOME, CODFILIAL
  FROM PCUSUARI;

-- A client's representatives are the three CODUSUR slots of PCCLIENT.
CREATE VIEW VIEW_OL_VENDEDORCLI AS
SELECT CAST('QUARETRA' AS varchar) CODSISTEMA, CODCLI, CODUSUR1 CODUSUR FROM PCCLIENT WHERE CODUSUR1 IS NOT NULL
UNION
SELECT 'QUARETRA', CODCLI, CODUSUR2 FROM PCCLIENT WHERE CODUSUR2 IS NOT NULL
UNION
SELECT 'QUARETRA', CODCLI, CODUSUR3 FROM PCCLIENT WHERE CODUSUR3 IS NOT NULL;

-- Oracle compares a character column with a number by converting the column to a number
-- (the code writes CGC = 123..., CODFILIAL = 1 and NUMPEDCLI = 123 unquoted).
CREATE FUNCTION erp_texto_igual_numero(text, numeric) RETURNS boolean
    LANGUAGE sql IMMUTABLE STRICT AS $$ SELECT CAST($1 AS numeric) = $2 $$;

CREATE OPERATOR = (LEFTARG = text, RIGHTARG = numeric, FUNCTION = erp_texto_igual_numero);

-- orafce has no DECODE for a numeric value compared with integer constants
-- (DECODE(A.PRCESTOQUE, 0, 1, A.PRCESTOQUE / 100)).
CREATE FUNCTION decode(numeric, numeric, numeric, numeric) RETURNS numeric
    LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN $1 IS NOT DISTINCT FROM $2 THEN $3 ELSE $4 END $$;
