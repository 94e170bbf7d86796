-- Stand-in for the platform's own tables: the ones the platform services (stubs/LANDANEX) read and
-- write, and the ones the module's inline SQL reads (table names as the module's SQL writes them).
-- MariaDB in sql_mode=ORACLE; loaded by db/setup.sh before db/sf.sql and db/seed.sql.

-- ---------------------------------------------------------------------------------------------
-- The platform's menu: each row opens one form of the module (FORMCLASS, the full class name)
-- with its voucher definition (BILLTYPEID → MainBillTypeID), function id and Para1..Para4.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE T_PTMENU (
  MENUID           NUMBER(9) NOT NULL,
  MENUCODE         VARCHAR2(50) NOT NULL,
  MENUNAME         VARCHAR2(100),
  FORMCLASS        VARCHAR2(200) NOT NULL,
  BILLTYPEID       NUMBER(9),
  ACFUNCTIONID     NUMBER(9),
  PARA1            VARCHAR2(200),
  PARA2            VARCHAR2(1000),
  PARA3            VARCHAR2(200),
  PARA4            VARCHAR2(1000),
  CONSTRAINT PK_PTMENU PRIMARY KEY (MENUID),
  CONSTRAINT UK_PTMENU UNIQUE (MENUCODE)
);

-- ---------------------------------------------------------------------------------------------
-- CA: users, buttons granted to a menu or function, data rights
-- ---------------------------------------------------------------------------------------------
CREATE TABLE T_CAUSER (
  USERID           NUMBER(9) NOT NULL,
  USERCODE         VARCHAR2(50),
  NAME             VARCHAR2(100),
  CONSTRAINT PK_CAUSER PRIMARY KEY (USERID)
);

-- A toolbar button: its key (ToolClick), caption, image key, and the workflow action it starts
-- (NULL for a plain function such as Query or Print).
CREATE TABLE T_CABUTTON (
  BUTTONID         NUMBER(9) NOT NULL,
  BUTTONKEY        VARCHAR2(50),
  CAPTION          VARCHAR2(100),
  IMAGEKEY         VARCHAR2(100),
  ACTIONDESCID     NUMBER(9),
  CONSTRAINT PK_CABUTTON PRIMARY KEY (BUTTONID)
);

-- Buttons granted to a menu (MENUID) or to a function (ACFUNCTIONID), in ORDERNO order.
CREATE TABLE T_CAMENUBUTTON (
  MENUID           NUMBER(9),
  ACFUNCTIONID     NUMBER(9),
  BUTTONID         NUMBER(9) NOT NULL,
  ORDERNO          NUMBER(9)
);

-- Data rights: the element items a user may see through a menu. ITEMID 0 grants every item.
CREATE TABLE T_CADATARIGHT (
  USERID           NUMBER(9) NOT NULL,
  MENUID           NUMBER(9) NOT NULL,
  ELEMENTCODE      VARCHAR2(50) NOT NULL,
  ITEMID           NUMBER(9) NOT NULL
);

-- ---------------------------------------------------------------------------------------------
-- DC: tables and columns, elements and their items
-- ---------------------------------------------------------------------------------------------
CREATE TABLE T_DICTABLE (
  TABLEID          NUMBER(9) NOT NULL,
  TABLECODE        VARCHAR2(50),
  TABLENAME        VARCHAR2(100),
  KEYCOLUMN        VARCHAR2(50),
  CODECOLUMN       VARCHAR2(50),
  NAMECOLUMN       VARCHAR2(50),
  CONSTRAINT PK_DICTABLE PRIMARY KEY (TABLEID)
);

CREATE TABLE T_DICTABLECOLUMN (
  COLUMNID         NUMBER(9) NOT NULL,
  TABLEID          NUMBER(9),
  COLUMNCODE       VARCHAR2(50),
  COLUMNNAME       VARCHAR2(100),
  DATATYPE         VARCHAR2(20),
  CODEFORMAT       VARCHAR2(50),
  SOURCEELEMENT    VARCHAR2(50),
  SOURCECOLUMNID   NUMBER(9),
  USELEVEL         NUMBER(9),
  ORDERNO          NUMBER(9),
  CONSTRAINT PK_DICTABLECOLUMN PRIMARY KEY (COLUMNID)
);

-- An element (SFACCOUNT, BILLGENTYPE, ...) and the table that holds its items. Items of an element
-- kept in the shared enum table T_DICENUMITEM are told apart by that table's ELEMENTCODE column.
CREATE TABLE T_DICELEMENT (
  ELEMENTCODE      VARCHAR2(50) NOT NULL,
  ELEMENTNAME      VARCHAR2(100),
  TABLEID          NUMBER(9),
  CONSTRAINT PK_DICELEMENT PRIMARY KEY (ELEMENTCODE)
);

-- Element item tables: ITEMID, ITEMCODE, ITEMNAME, and the item's level (1 = top).
CREATE TABLE T_DICENUMITEM (
  ITEMID           NUMBER(9) NOT NULL,
  ELEMENTCODE      VARCHAR2(50),
  ITEMCODE         VARCHAR2(50),
  ITEMNAME         VARCHAR2(100),
  LEVELNO          NUMBER(9) DEFAULT 1,
  CONSTRAINT PK_DICENUMITEM PRIMARY KEY (ITEMID)
);

CREATE TABLE T_DICSFACCOUNTITEM (
  ITEMID           NUMBER(9) NOT NULL,
  ITEMCODE         VARCHAR2(50),
  ITEMNAME         VARCHAR2(100),
  LEVELNO          NUMBER(9) DEFAULT 1,
  CONSTRAINT PK_DICSFACCOUNTITEM PRIMARY KEY (ITEMID)
);

CREATE TABLE T_DICEXTENSION10 (
  ITEMID           NUMBER(9) NOT NULL,
  ITEMCODE         VARCHAR2(50),
  ITEMNAME         VARCHAR2(100),
  LEVELNO          NUMBER(9) DEFAULT 1,
  CONSTRAINT PK_DICEXTENSION10 PRIMARY KEY (ITEMID)
);

CREATE TABLE T_DICBILLTYPE (
  ITEMID           NUMBER(9) NOT NULL,
  ITEMCODE         VARCHAR2(50),
  ITEMNAME         VARCHAR2(100),
  SHORTNAME        VARCHAR2(50),
  LEVELNO          NUMBER(9) DEFAULT 1,
  CONSTRAINT PK_DICBILLTYPE PRIMARY KEY (ITEMID)
);

CREATE TABLE T_DICBANKACCOUNT (
  ITEMID           NUMBER(9) NOT NULL,
  ITEMCODE         VARCHAR2(50),
  ITEMNAME         VARCHAR2(100),
  LEVELNO          NUMBER(9) DEFAULT 1,
  ACCOUNTNAME      VARCHAR2(100),
  ACCOUNTCODE      VARCHAR2(100),
  BANKNAME         VARCHAR2(100),
  BANKNO           VARCHAR2(100),
  CONSTRAINT PK_DICBANKACCOUNT PRIMARY KEY (ITEMID)
);

CREATE TABLE T_DICBASEUNIT (
  ITEMID           NUMBER(9) NOT NULL,
  ITEMCODE         VARCHAR2(50),
  ITEMNAME         VARCHAR2(100),
  LEVELNO          NUMBER(9) DEFAULT 1,
  ISECDEMIC        VARCHAR2(1),
  UNITFUNC         VARCHAR2(1),
  CONSTRAINT PK_DICBASEUNIT PRIMARY KEY (ITEMID)
);

CREATE TABLE T_DICBASEDIREBANK (
  ITEMID           NUMBER(9) NOT NULL,
  ITEMCODE         VARCHAR2(50),
  ITEMNAME         VARCHAR2(100),
  LEVELNO          NUMBER(9) DEFAULT 1,
  DIREDISPNAME     VARCHAR2(100),
  DIREBANKNAME     VARCHAR2(100),
  DIREBANKCODE     VARCHAR2(100),
  DIREACCOUNT      VARCHAR2(100),
  CONSTRAINT PK_DICBASEDIREBANK PRIMARY KEY (ITEMID)
);

-- The data managers of the database: administrative region code and name per schema (DBNAME).
CREATE TABLE T_DMDATAMANAGERINFO (
  DBNAME           VARCHAR2(50),
  XZQHBM           VARCHAR2(50),
  XZQHMC           VARCHAR2(100)
);

-- ---------------------------------------------------------------------------------------------
-- VM: voucher definitions
-- ---------------------------------------------------------------------------------------------
CREATE TABLE T_VMVOUCHERDEFINE (
  VOUCHERID          NUMBER(9) NOT NULL,
  VOUCHERCODE        VARCHAR2(50),
  VOUCHERNAME        VARCHAR2(100),
  VOUCHERCAPTION     VARCHAR2(100),
  VOUCHERMAINTABLE   NUMBER(9),
  VOUCHERDETAILTABLE NUMBER(9),
  VOUCHERSTYLE       NUMBER(9) DEFAULT 0,
  CONSTRAINT PK_VMVOUCHERDEFINE PRIMARY KEY (VOUCHERID)
);

-- The columns a voucher shows in its main grid (INPUTSTYLE 0 typed, 1/2 element item, 3 date;
-- SHOWSTYLE 1 code, 2 name, 3 [code]name).
CREATE TABLE T_VMVOUCHERMAINSHOW (
  VOUCHERID        NUMBER(9) NOT NULL,
  COLUMNID         NUMBER(9) NOT NULL,
  ORDERNO          NUMBER(9),
  INPUTSTYLE       NUMBER(9) DEFAULT 0,
  SHOWSTYLE        NUMBER(9) DEFAULT 0,
  SHOWWIDTH        NUMBER(9) DEFAULT 80,
  ISREADONLY       NUMBER(1) DEFAULT 0,
  ISMUSTINPUT      NUMBER(1) DEFAULT 0,
  COMPUTETYPE      NUMBER(9) DEFAULT 0
);

-- The columns of the detail grid; FCOLCODE is the grid field code.
CREATE TABLE T_VMVOUCHERDETAILCFG (
  VOUCHERID        NUMBER(9) NOT NULL,
  COLUMNID         NUMBER(9) NOT NULL,
  ORDERNO          NUMBER(9),
  FCOLCODE         VARCHAR2(50),
  INPUTSTYLE       NUMBER(9) DEFAULT 0,
  SHOWSTYLE        NUMBER(9) DEFAULT 0,
  ISREADONLY       NUMBER(1) DEFAULT 0
);

-- The condition columns of a voucher's selection dialog.
CREATE TABLE T_VMVOUCHERMAINSELECT (
  VOUCHERID        NUMBER(9) NOT NULL,
  COLUMNID         NUMBER(9) NOT NULL,
  ORDERNO          NUMBER(9)
);

-- The columns a voucher takes over from its source.
CREATE TABLE T_VMVOUCHERSOURCE (
  VOUCHERID        NUMBER(9) NOT NULL,
  COLUMNID         NUMBER(9) NOT NULL,
  ORDERNO          NUMBER(9)
);

-- Element relations (an active element item implies a passive one), merge definitions and policies.
CREATE TABLE T_VMVOUCHERRELATIONEMT (
  EMTID            NUMBER(9) NOT NULL,
  ACTIVEELEMENT    VARCHAR2(50),
  PASSIVEELEMENT   VARCHAR2(50),
  CONSTRAINT PK_VMVOUCHERRELATIONEMT PRIMARY KEY (EMTID)
);

CREATE TABLE T_VMVOUCHERRELATIONDTL (
  EMTID              NUMBER(9) NOT NULL,
  ACTIVEELEMENTITEM  NUMBER(9),
  PASSIVEELEMENTITEM NUMBER(9)
);

CREATE TABLE T_VMMERGEDEFINE (
  MERGEID          NUMBER(9) NOT NULL,
  MERGECODE        VARCHAR2(50),
  VOUCHERID        NUMBER(9),
  CONSTRAINT PK_VMMERGEDEFINE PRIMARY KEY (MERGEID)
);

CREATE TABLE T_VMMERGEPOLICY (
  VOUCHERID        NUMBER(9),
  MERGEID          NUMBER(9),
  COLUMNID         NUMBER(9)
);

-- ---------------------------------------------------------------------------------------------
-- WF: workflows, their statuses and actions, the bills' status, history
-- ---------------------------------------------------------------------------------------------
CREATE TABLE T_WFDESC (
  WFDESCID         NUMBER(9) NOT NULL,
  NAME             VARCHAR2(100),
  PHRASECODE       NUMBER(9),
  CONSTRAINT PK_WFDESC PRIMARY KEY (WFDESCID)
);

CREATE TABLE T_WFSTATUS (
  WFDESCID         NUMBER(9) NOT NULL,
  STATUS           NUMBER(9) NOT NULL,
  NAME             VARCHAR2(100)
);

-- An action moves a bill from STARTSTATUS to ENDSTATUS; -1 means "not in the workflow" (an add
-- action starts there, a delete action ends there). TYPE 2 = an action without pending/finished
-- states; FINISH 1 = the workflow's last step; ACCTTYPE/KEEPACCT/CTRLLEVEL drive the ledger (MA).
CREATE TABLE T_WFACTIONDESC (
  ACTIONDESCID     NUMBER(9) NOT NULL,
  WFDESCID         NUMBER(9) NOT NULL,
  NAME             VARCHAR2(100),
  STARTSTATUS      NUMBER(9),
  ENDSTATUS        NUMBER(9),
  TYPE             NUMBER(9) DEFAULT 0,
  FINISH           NUMBER(1) DEFAULT 0,
  ACCTTYPE         NUMBER(9) DEFAULT 0,
  KEEPACCT         NUMBER(9) DEFAULT 0,
  CTRLLEVEL        NUMBER(9) DEFAULT 0,
  CONSTRAINT PK_WFACTIONDESC PRIMARY KEY (ACTIONDESCID)
);

-- The phrase codes whose balances an action may not overdraw.
CREATE TABLE T_WFACTIONCTRL (
  ACTIONDESCID     NUMBER(9) NOT NULL,
  PHRASECODE       NUMBER(9) NOT NULL
);

-- The workflow a menu works on, and the action the menu performs (its pending/finished states).
CREATE TABLE T_WFMENU (
  MENUID           NUMBER(9) NOT NULL,
  WFDESCID         NUMBER(9) NOT NULL,
  ACTIONDESCID     NUMBER(9),
  CONSTRAINT PK_WFMENU PRIMARY KEY (MENUID)
);

-- The workflows whose finished bills feed a workflow.
CREATE TABLE T_WFPRE (
  WFDESCID         NUMBER(9) NOT NULL,
  PREWFDESCID      NUMBER(9)
);

-- A bill's place in its workflow: status, owner (who created it), caller (who acted last), dates
-- as text (yyyy-MM-dd HH:mm:ss).
CREATE TABLE T_WFDTO (
  BILLID           NUMBER(22) NOT NULL,
  WFDESCID         NUMBER(9) NOT NULL,
  STATUS           NUMBER(9),
  OWNERID          NUMBER(9),
  CALLERID         NUMBER(9),
  CREATEDATE       VARCHAR2(20),
  UPDATEDATE       VARCHAR2(20),
  CONSTRAINT PK_WFDTO PRIMARY KEY (BILLID, WFDESCID)
);

CREATE TABLE T_WFHISTORY (
  BILLID           NUMBER(22) NOT NULL,
  WFDESCID         NUMBER(9) NOT NULL,
  ACTIONDESCID     NUMBER(9),
  FROMSTATUS       NUMBER(9),
  TOSTATUS         NUMBER(9),
  USERID           NUMBER(9),
  ACTIONDATE       VARCHAR2(20)
);

-- ---------------------------------------------------------------------------------------------
-- MA: balances per control id (CCID and phrase code), accounting vouchers and records
-- ---------------------------------------------------------------------------------------------
CREATE SEQUENCE S_MABALANCE START WITH 1 INCREMENT BY 1;
CREATE SEQUENCE S_MAVOUCHER START WITH 1 INCREMENT BY 1;
CREATE SEQUENCE S_MAGROUPNO START WITH 1 INCREMENT BY 1;

-- ORIGINALBAL: what was granted; ENDBAL: what has been used; CURBAL: ORIGINALBAL - ENDBAL.
-- SFACCOUNT: the account set the target belongs to (the select-source windows filter on it).
-- PAYTYPE: the pay type item the target is paid by (the plan screen's target picker filters on it).
CREATE TABLE T_MABALANCE (
  CTRLID           NUMBER(22) NOT NULL,
  CCID             NUMBER(22) NOT NULL,
  PHRASECODE       NUMBER(9) NOT NULL,
  ORIGINALBAL      NUMBER(16,2) DEFAULT 0,
  ENDBAL           NUMBER(16,2) DEFAULT 0,
  CURBAL           NUMBER(16,2) DEFAULT 0,
  SFACCOUNT        NUMBER(9),
  PAYTYPE          NUMBER(9),
  CONSTRAINT PK_MABALANCE PRIMARY KEY (CTRLID),
  CONSTRAINT UK_MABALANCE UNIQUE (CCID, PHRASECODE)
);

CREATE TABLE T_MAVOUCHER (
  VCHID            NUMBER(22) NOT NULL,
  USERID           NUMBER(9),
  MAKEDATE         VARCHAR2(20),
  CONSTRAINT PK_MAVOUCHER PRIMARY KEY (VCHID)
);

-- One posted line: the bill it came from, the amount, charge-off flag, group number and the
-- bill's element columns (the merge fields the module's SQL filters on).
CREATE TABLE T_MARECORD (
  VCHID            NUMBER(22) NOT NULL,
  BILLID           NUMBER(22),
  BILLSEQ          NUMBER(22),
  CCID             NUMBER(22),
  PHRASECODE       NUMBER(9),
  VCHTYPEID        NUMBER(9),
  CTRLID           NUMBER(22),
  AMT              NUMBER(16,2),
  CHARGEOFF        NUMBER(1) DEFAULT 0,
  ISMERGE          NUMBER(1) DEFAULT 0,
  GROUPNO          NUMBER(22),
  SFACCOUNT        NUMBER(9), SFITEMTYPE NUMBER(9), SFSOURCE NUMBER(9), SFINTYPE NUMBER(9), SFOUTTYPE NUMBER(9),
  BDGAGENCY        NUMBER(9), BDGSECTOR NUMBER(9), BDGTYPE NUMBER(9), EXPFUNC NUMBER(9), EXPECONOMIC NUMBER(9),
  EXPTYPE          NUMBER(9), FUNDTYPE NUMBER(9), PAYTYPE NUMBER(9), AGENCYBANK NUMBER(9), CLEARINGBANK NUMBER(9),
  E01 NUMBER(9), E02 NUMBER(9), E03 NUMBER(9), E04 NUMBER(9), E05 NUMBER(9),
  E06 NUMBER(9), E07 NUMBER(9), E08 NUMBER(9), E09 NUMBER(9), E10 NUMBER(9),
  BDGYEAR          VARCHAR2(4),
  PROGRAMCODE      VARCHAR2(50)
);

-- The budget-unit fund rows behind a CCID, and each CCID's path up its source chain.
CREATE TABLE T_BTUNITFUND (
  CCID             NUMBER(22) NOT NULL,
  FUNDSOURCE       NUMBER(9),
  BDGAGENCY        NUMBER(9),
  CONSTRAINT PK_BTUNITFUND PRIMARY KEY (CCID)
);

CREATE TABLE T_MCPATHOFCCID (
  CCID             NUMBER(22) NOT NULL,
  PATH             VARCHAR2(1000)
);

-- ---------------------------------------------------------------------------------------------
-- MC: links from source bills to the bills made from them
-- ---------------------------------------------------------------------------------------------
CREATE SEQUENCE S_MCSTEPDTO START WITH 1 INCREMENT BY 1;

CREATE TABLE T_MCSTEPDESC (
  ITEMID           NUMBER(9) NOT NULL,
  FROMVOUCHERID    NUMBER(9),
  TOVOUCHERID      NUMBER(9),
  TOVOUCHERNAME    VARCHAR2(100),
  CONSTRAINT PK_MCSTEPDESC PRIMARY KEY (ITEMID)
);

CREATE TABLE T_MCSTEPDTO (
  ITEMID           NUMBER(22) NOT NULL,
  MCSTEPDESCID     NUMBER(9),
  ISAUTO           NUMBER(1),
  SOURCEBILLNO     VARCHAR2(50),
  SOURCEBILLSEQ    NUMBER(22),
  SOURCECCID       NUMBER(22),
  SOURCEGUID       VARCHAR2(50),
  TOBILLID         NUMBER(22),
  TOBILLSEQ        NUMBER(22),
  TOCCID           NUMBER(22),
  CONSTRAINT PK_MCSTEPDTO PRIMARY KEY (ITEMID)
);

-- ---------------------------------------------------------------------------------------------
-- Serial numbers: the rules by kind, and the counters per table, column, filter and prefix-period
-- ---------------------------------------------------------------------------------------------
CREATE TABLE T_PTVCHSERIALRULE (
  VCHKIND          NUMBER(9) NOT NULL,
  TABLENAME        VARCHAR2(50) NOT NULL,
  COLUMNNAME       VARCHAR2(50) NOT NULL,
  RULETEXT         VARCHAR2(100),
  CONSTRAINT PK_PTVCHSERIALRULE PRIMARY KEY (VCHKIND, TABLENAME, COLUMNNAME)
);

CREATE TABLE T_PTVCHSERIALNO (
  TABLENAME        VARCHAR2(50) NOT NULL,
  COLUMNNAME       VARCHAR2(50) NOT NULL,
  FILTER           VARCHAR2(200) NOT NULL,
  PREFIXPERIOD     VARCHAR2(100) NOT NULL,
  CURNO            NUMBER(9) NOT NULL,
  CONSTRAINT PK_PTVCHSERIALNO PRIMARY KEY (TABLENAME, COLUMNNAME, FILTER, PREFIXPERIOD)
);

-- ---------------------------------------------------------------------------------------------
-- Settings: per-user application settings; the superior's server address (BC)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE T_PTAPPSETTING (
  USERID           NUMBER(9) NOT NULL,
  SETTINGNAME      VARCHAR2(200) NOT NULL,
  SETTINGVALUE     VARCHAR2(2000),
  CONSTRAINT PK_PTAPPSETTING PRIMARY KEY (USERID, SETTINGNAME)
);

CREATE TABLE T_BCLOCALADDRESS (
  ADDRESSTYPE      VARCHAR2(20) NOT NULL,
  SERVERADDRESS    VARCHAR2(100),
  PORT             NUMBER(9),
  CONSTRAINT PK_BCLOCALADDRESS PRIMARY KEY (ADDRESSTYPE)
);

-- ---------------------------------------------------------------------------------------------
-- Tables the module's SQL reads that belong to other parts of the platform: print schemes and
-- the refund product's pay vouchers (rows come with later issues).
-- ---------------------------------------------------------------------------------------------
CREATE TABLE T_PUBVOUCHERPRINT (
  VOUCHERPRINTID   NUMBER(9) NOT NULL,
  VOUCHERID        NUMBER(9),
  PRINTTEMPLATE    VARCHAR2(100),
  PARA1            VARCHAR2(200),
  PARA2            VARCHAR2(200),
  MEMO             VARCHAR2(200),
  CONSTRAINT PK_PUBVOUCHERPRINT PRIMARY KEY (VOUCHERPRINTID)
);

CREATE TABLE T_PUBVOUCHERPRINTCOLUMN (
  VPCOLID          NUMBER(9) NOT NULL,
  VOUCHERPRINTID   NUMBER(9),
  COLUMNID         NUMBER(9),
  COLUMNCODE       VARCHAR2(50),
  TEMPCTRLNAME     VARCHAR2(100),
  DICCOLUMNCODE    VARCHAR2(50),
  CONSTRAINT PK_PUBVOUCHERPRINTCOLUMN PRIMARY KEY (VPCOLID)
);

CREATE TABLE T_RPTARGPAYVOUCHER (
  TARGPAYID        NUMBER(22) NOT NULL,
  BILLGENTYPE      VARCHAR2(1),
  CONSTRAINT PK_RPTARGPAYVOUCHER PRIMARY KEY (TARGPAYID)
);

CREATE TABLE T_RPTARGPAYDETAIL (
  TARGPAYID        NUMBER(22) NOT NULL,
  BILLID           NUMBER(22),
  BILLDETAILLID    NUMBER(22)
);

-- The report templates BasePrint renders: the query of the main band and of the detail band, each
-- run with the condition the caller hands (" WHERE ... IN (...)").
CREATE TABLE T_PTREPORT (
  REPORTCODE       VARCHAR2(100) NOT NULL,
  REPORTNAME       VARCHAR2(200),
  MAINSQL          VARCHAR2(4000),
  DETAILSQL        VARCHAR2(4000),
  CONSTRAINT PK_PTREPORT PRIMARY KEY (REPORTCODE)
);

-- The paying banks (element LIQUBANK) the pay vouchers' payer is picked from (the manual type reads
-- the LIQU* columns, the voucher grid BANKNAME, BANKNO and ACCOUNTCODE).
CREATE TABLE T_DICLIQUBANK (
  ITEMID           NUMBER(9) NOT NULL,
  ITEMCODE         VARCHAR2(50),
  ITEMNAME         VARCHAR2(100),
  LEVELNO          NUMBER(9) DEFAULT 1,
  LIQUDISPNAME     VARCHAR2(100),
  LIQUBANKNAME     VARCHAR2(100),
  LIQUBANKCODE     VARCHAR2(100),
  LIQUACCOUNT      VARCHAR2(100),
  BANKNAME         VARCHAR2(100),
  BANKNO           VARCHAR2(100),
  ACCOUNTCODE      VARCHAR2(100),
  CONSTRAINT PK_DICLIQUBANK PRIMARY KEY (ITEMID)
);
