-- The rows the module's jobs need on a fresh database: a user, element items, table and voucher
-- definitions, workflows and serial-number rules. Loaded by db/setup.sh after the platform tables
-- (stubs/LANDANEX/platform.sql) and the module's schema (db/sf.sql). Later issues add their own
-- sections (menus, buttons, data rights, print schemes, the superior's address) at the end.

-- =============================================================================================
-- Users
-- =============================================================================================
INSERT INTO T_CAUSER (USERID, USERCODE, NAME) VALUES (1, 'admin', '系统管理员');

-- =============================================================================================
-- Tables (DC): the module's voucher tables, the budget-target balances and the element tables
-- =============================================================================================
INSERT INTO T_DICTABLE (TABLEID, TABLECODE, TABLENAME, KEYCOLUMN, CODECOLUMN, NAMECOLUMN) VALUES
  (1, 'T_SFREVENUE',         '专户收入单',     'REVENUEID', 'BILLNO', 'DIGEST'),
  (2, 'T_SFOUTGO',           '专户支出单',     'OUTGOID',   'BILLNO', 'DIGEST'),
  (3, 'T_SFBALANCE',         '专户收支余单',   'BALANCEID', 'BILLNO', 'DIGEST'),
  (4, 'T_SFPAYVOUCHER',      '专户付款凭证',   'SFPAYID',   'SFPAYNO', 'DIGEST'),
  (5, 'T_SFPAYDETAIL',       '专户付款凭证明细', 'SFPAYITEMID', 'SFPAYITEMID', 'DIGEST'),
  (6, 'T_SFADJUSTPLVOUCHER', '指标转入专户单', 'PLANID',    'PLANNO', 'DIGEST'),
  (7, 'T_MABALANCE',         '专户指标',       'CTRLID',    'CCID',   'CCID'),
  (11, 'T_DICSFACCOUNTITEM', '专户账套',       'ITEMID', 'ITEMCODE', 'ITEMNAME'),
  (12, 'T_DICENUMITEM',      '枚举项',         'ITEMID', 'ITEMCODE', 'ITEMNAME');

-- The element columns of the bill tables (the ones the data rights and element lookups use).
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, USELEVEL, ORDERNO) VALUES
  (101, 1, 'BILLNO',      '单据编号', 'S', '', '',            0, 1),
  (102, 1, 'SFACCOUNT',   '专户账套', 'N', '', 'SFACCOUNT',   1, 2),
  (103, 1, 'BILLGENTYPE', '生成方式', 'N', '', 'BILLGENTYPE', 1, 3),
  (104, 1, 'BUSSIDATE',   '业务日期', 'S', '####-##-##', '',  0, 4),
  (105, 1, 'AMT',         '金额',     'N', '', '',            0, 5),
  (106, 1, 'DIGEST',      '摘要',     'S', '', '',            0, 6),
  (201, 2, 'BILLNO',      '单据编号', 'S', '', '',            0, 1),
  (202, 2, 'SFACCOUNT',   '专户账套', 'N', '', 'SFACCOUNT',   1, 2),
  (203, 2, 'BUSSIDATE',   '业务日期', 'S', '####-##-##', '',  0, 3),
  (204, 2, 'AMT',         '金额',     'N', '', '',            0, 4),
  (205, 2, 'DIGEST',      '摘要',     'S', '', '',            0, 5),
  (301, 3, 'BILLNO',      '单据编号', 'S', '', '',            0, 1),
  (302, 3, 'SFACCOUNT',   '专户账套', 'N', '', 'SFACCOUNT',   1, 2),
  (303, 3, 'BUSSIDATE',   '业务日期', 'S', '####-##-##', '',  0, 3),
  (304, 3, 'AMT',         '金额',     'N', '', '',            0, 4),
  (305, 3, 'DIGEST',      '摘要',     'S', '', '',            0, 5),
  (401, 4, 'SFPAYNO',     '凭证编号', 'S', '', '',            0, 1),
  (402, 4, 'SFACCOUNT',   '专户账套', 'N', '', 'SFACCOUNT',   1, 2),
  (403, 4, 'AMT',         '金额',     'N', '', '',            0, 3),
  (501, 5, 'CCID',        '指标',     'N', '', '',            0, 1),
  (502, 5, 'AMT',         '金额',     'N', '', '',            0, 2),
  (601, 6, 'PLANNO',      '计划编号', 'S', '', '',            0, 1),
  (602, 6, 'CCID',        '指标',     'N', '', '',            0, 2),
  (603, 6, 'AMT',         '计划数',   'N', '', '',            0, 3),
  (701, 7, 'CCID',        '指标',     'N', '', '',            0, 1),
  (702, 7, 'PHRASECODE',  '阶段',     'N', '', '',            0, 2),
  (703, 7, 'ORIGINALBAL', '指标数',   'N', '', '',            0, 3),
  (704, 7, 'CURBAL',      '可用数',   'N', '', '',            0, 4),
  (1101, 11, 'ITEMCODE',  '编码',     'S', '', '',            0, 1),
  (1102, 11, 'ITEMNAME',  '名称',     'S', '', '',            0, 2);

-- =============================================================================================
-- Elements and their items
-- =============================================================================================
INSERT INTO T_DICELEMENT (ELEMENTCODE, ELEMENTNAME, TABLEID) VALUES
  ('SFACCOUNT',   '专户账套', 11),
  ('BILLGENTYPE', '生成方式', 12),
  ('PRINTFLAG',   '打印标志', 12);

-- An account set's bill numbers start with the first character of its name (市收…, 县付…).
INSERT INTO T_DICSFACCOUNTITEM (ITEMID, ITEMCODE, ITEMNAME, LEVELNO) VALUES
  (1, '01', '市级财政专户', 1),
  (2, '02', '县级财政专户', 1);

INSERT INTO T_DICENUMITEM (ITEMID, ELEMENTCODE, ITEMCODE, ITEMNAME, LEVELNO) VALUES
  (1, 'BILLGENTYPE', '0', '手工录入', 1),
  (2, 'BILLGENTYPE', '1', 'Excel导入', 1),
  (3, 'BILLGENTYPE', '2', '上级下载', 1),
  (11, 'PRINTFLAG',  '1', '已打印', 1),
  (12, 'PRINTFLAG',  '2', '补打', 1);

-- =============================================================================================
-- Vouchers (VM): revenue 030905, outgo, balance, pay voucher, plan voucher, the outgo lines the
-- pay info records against (070204) and the budget-target source voucher 737
-- =============================================================================================
INSERT INTO T_VMVOUCHERDEFINE (VOUCHERID, VOUCHERCODE, VOUCHERNAME, VOUCHERCAPTION, VOUCHERMAINTABLE, VOUCHERDETAILTABLE, VOUCHERSTYLE) VALUES
  (101, '030905', '专户收入单',     '财政专户收入单',     1, 0, 0),
  (102, '030906', '专户支出单',     '财政专户支出单',     2, 2, 0),
  (103, '030907', '专户收支余单',   '财政专户收支余单',   3, 3, 0),
  (104, '030908', '专户付款凭证',   '财政专户付款凭证',   4, 5, 1),
  (105, '030909', '指标转入专户单', '指标转入专户单',     6, 6, 0),
  (106, '070204', '专户支出信息',   '补充专户支出信息',   2, 0, 0),
  (737, '0737',   '专户指标',       '专户指标',           7, 0, 0);

INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (101, 101, 1, 0, 0, 120, 1, 0, 0),
  (101, 102, 2, 1, 3, 120, 0, 1, 0),
  (101, 103, 3, 1, 2, 80,  1, 0, 0),
  (101, 104, 4, 3, 0, 90,  0, 1, 0),
  (101, 105, 5, 0, 0, 100, 0, 1, 0),
  (101, 106, 6, 0, 0, 200, 0, 0, 0),
  (102, 201, 1, 0, 0, 120, 1, 0, 0),
  (102, 202, 2, 1, 3, 120, 0, 1, 0),
  (102, 203, 3, 3, 0, 90,  0, 1, 0),
  (102, 205, 4, 0, 0, 200, 0, 0, 0),
  (103, 301, 1, 0, 0, 120, 1, 0, 0),
  (103, 302, 2, 1, 3, 120, 0, 1, 0),
  (103, 303, 3, 3, 0, 90,  0, 1, 0),
  (103, 305, 4, 0, 0, 200, 0, 0, 0),
  (104, 401, 1, 0, 0, 120, 1, 0, 0),
  (104, 402, 2, 1, 3, 120, 0, 1, 0),
  (104, 403, 3, 0, 0, 100, 1, 0, 0),
  (105, 601, 1, 0, 0, 120, 1, 0, 0),
  (105, 602, 2, 0, 0, 80,  1, 0, 0),
  (105, 603, 3, 0, 0, 100, 0, 1, 0),
  (106, 201, 1, 0, 0, 120, 1, 0, 0),
  (106, 204, 2, 0, 0, 100, 1, 0, 0),
  (737, 701, 1, 0, 0, 80,  1, 0, 0),
  (737, 703, 2, 0, 0, 100, 1, 0, 0),
  (737, 704, 3, 0, 0, 100, 1, 0, 0);

INSERT INTO T_VMVOUCHERDETAILCFG (VOUCHERID, COLUMNID, ORDERNO, FCOLCODE, INPUTSTYLE, SHOWSTYLE, ISREADONLY) VALUES
  (102, 204, 1, 'AMT',  0, 0, 0),
  (103, 304, 1, 'AMT',  0, 0, 0),
  (104, 501, 1, 'CCID', 0, 0, 1),
  (104, 502, 2, 'AMT',  0, 0, 0);

INSERT INTO T_VMVOUCHERMAINSELECT (VOUCHERID, COLUMNID, ORDERNO) VALUES
  (737, 701, 1);

-- Revenue bills are made from budget targets (737) and from plan vouchers (030909).
INSERT INTO T_MCSTEPDESC (ITEMID, FROMVOUCHERID, TOVOUCHERID, TOVOUCHERNAME) VALUES
  (60, 737, 101, '专户收入单'),
  (61, 105, 101, '专户收入单');

-- =============================================================================================
-- Workflows (WF): one per voucher, statuses 0 录入, 1 已审核, 2 已终审; -1 = not in the workflow.
-- Each posts to phrase code 60, the special-account target balances.
-- =============================================================================================
INSERT INTO T_WFDESC (WFDESCID, NAME, PHRASECODE) VALUES
  (1, '专户收入单流程', 60),
  (2, '专户支出单流程', 60),
  (3, '专户收支余单流程', 60),
  (4, '专户付款凭证流程', 60),
  (5, '指标转入专户单流程', 60);

INSERT INTO T_WFSTATUS (WFDESCID, STATUS, NAME)
  SELECT w.WFDESCID, s.STATUS, s.NAME FROM T_WFDESC w,
    (SELECT 0 AS STATUS, '待审核' AS NAME FROM DUAL UNION ALL
     SELECT 1, '已审核' FROM DUAL UNION ALL
     SELECT 2, '已终审' FROM DUAL) s;

-- Actions n1..n7 of workflow n: add, modify, delete, check, uncheck, final, unfinal.
INSERT INTO T_WFACTIONDESC (ACTIONDESCID, WFDESCID, NAME, STARTSTATUS, ENDSTATUS, TYPE, FINISH, ACCTTYPE, KEEPACCT, CTRLLEVEL)
  SELECT w.WFDESCID * 10 + a.NO, w.WFDESCID, a.NAME, a.STARTSTATUS, a.ENDSTATUS, a.TYPE, a.FINISH, 0, a.KEEPACCT, a.CTRLLEVEL FROM T_WFDESC w,
    (SELECT 1 AS NO, '新增' AS NAME, -1 AS STARTSTATUS, 0 AS ENDSTATUS, 2 AS TYPE, 0 AS FINISH, 0 AS KEEPACCT, 0 AS CTRLLEVEL FROM DUAL UNION ALL
     SELECT 2, '修改',     0,  0, 2, 0, 0, 0 FROM DUAL UNION ALL
     SELECT 3, '删除',     0, -1, 2, 0, 0, 0 FROM DUAL UNION ALL
     SELECT 4, '审核',     0,  1, 0, 0, 0, 0 FROM DUAL UNION ALL
     SELECT 5, '取消审核', 1,  0, 0, 0, 0, 0 FROM DUAL UNION ALL
     SELECT 6, '终审',     1,  2, 0, 1, 1, 1 FROM DUAL UNION ALL
     SELECT 7, '取消终审', 2,  1, 0, 0, 1, 0 FROM DUAL) a;

-- Final approval may not overdraw the target balances.
INSERT INTO T_WFACTIONCTRL (ACTIONDESCID, PHRASECODE)
  SELECT WFDESCID * 10 + 6, 60 FROM T_WFDESC;

-- Pay vouchers sum finished outgo bills.
INSERT INTO T_WFPRE (WFDESCID, PREWFDESCID) VALUES (4, 2);

-- =============================================================================================
-- Serial-number rules read by voucher kind (getVchSerialNo): pay vouchers (4) and plans (1).
-- The bills' rules (X收/X付/X余[年月]XXXX号) are built by the module itself from the account name.
-- =============================================================================================
INSERT INTO T_PTVCHSERIALRULE (VCHKIND, TABLENAME, COLUMNNAME, RULETEXT) VALUES
  (4, 'T_SFPAYVOUCHER',  'SFPAYNO', 'ZF[年月]XXXX'),
  (1, 'T_PMPLANVOUCHER', 'PLANNO',  'JH[年月]XXXX');

-- =============================================================================================
-- Menus, buttons and data rights (T_WFMENU, T_CABUTTON, T_CAMENUBUTTON, T_CADATARIGHT): later issues.
-- =============================================================================================

-- =============================================================================================
-- The superior's server address (T_BCLOCALADDRESS) and print schemes: later issues.
-- =============================================================================================

-- =============================================================================================
-- Issue 11: pay vouchers (J8) summed from finished outgo lines (J9); issue 14: their print schemes
-- (J10) and the bill screens' report templates. Ids 11000-11999.
-- =============================================================================================
-- Tables of the elements the screens show or pick from: menus, budget agencies, paying banks.
INSERT INTO T_DICTABLE (TABLEID, TABLECODE, TABLENAME, KEYCOLUMN, CODECOLUMN, NAMECOLUMN) VALUES
  (11001, 'T_PTMENU',      '菜单',     'MENUID', 'MENUCODE', 'MENUNAME'),
  (11003, 'T_DICBASEUNIT', '预算单位', 'ITEMID', 'ITEMCODE', 'ITEMNAME'),
  (11004, 'T_DICLIQUBANK', '付款银行', 'ITEMID', 'ITEMCODE', 'ITEMNAME'),
  (11005, 'T_DICBANKACCOUNT', '收款账户', 'ITEMID', 'ITEMCODE', 'ITEMNAME');

INSERT INTO T_DICELEMENT (ELEMENTCODE, ELEMENTNAME, TABLEID) VALUES
  ('MENU',             '菜单',     11001),
  ('BDGAGENCY',        '预算单位', 11003),
  ('LIQUBANK',         '付款银行', 11004),
  ('SFRECEIVEACCOUNT', '收款账户', 11005),
  ('PURPOSEOFFUND',    '资金用途', 12);

INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, SOURCECOLUMNID, USELEVEL, ORDERNO) VALUES
  (11301, 11003, 'ITEMID',       '编号',       'N', '', '', NULL, 0, 1),
  (11302, 11003, 'ITEMCODE',     '编码',       'S', '', '', NULL, 0, 2),
  (11303, 11003, 'ITEMNAME',     '名称',       'S', '', '', NULL, 0, 3),
  (11311, 11004, 'ITEMID',       '编号',       'N', '', '', NULL, 0, 1),
  (11312, 11004, 'ITEMNAME',     '名称',       'S', '', '', NULL, 0, 2),
  -- outgo lines (T_SFOUTGO)
  (11201, 2, 'OUTGOID',      '支出流水',   'N', '', '', NULL, 0, 11),
  (11202, 2, 'BILLID',       '单据号',     'N', '', '', NULL, 0, 12),
  (11203, 2, 'PROGRAMNAME',  '项目名称',   'S', '', '', NULL, 0, 13),
  (11204, 2, 'RECINAME',     '收款人',     'S', '', '', NULL, 0, 14),
  (11205, 2, 'RECIBANKNAME', '收款银行',   'S', '', '', NULL, 0, 15),
  (11206, 2, 'RECIBANKNO',   '收款行号',   'S', '', '', NULL, 0, 16),
  (11207, 2, 'RECIACCOUNT',  '收款账号',   'S', '', '', NULL, 0, 17),
  (11208, 2, 'BDGAGENCY',    '预算单位',   'N', '', 'BDGAGENCY', 11301, 1, 18),
  (11209, 2, 'CCID',         '指标',       'N', '', '', NULL, 0, 19),
  -- pay vouchers (T_SFPAYVOUCHER)
  (11401, 4, 'SFPAYID',      '凭证流水',   'N', '', '', NULL, 0, 11),
  (11402, 4, 'BILLGENTYPE',  '生成方式',   'S', '', '', NULL, 0, 12),
  (11403, 4, 'FILLDATE',     '填制日期',   'S', '', '', NULL, 0, 13),
  (11404, 4, 'FILLPERSON',   '填制人',     'S', '', '', NULL, 0, 14),
  (11405, 4, 'PAYNAME',      '付款人',     'S', '', 'LIQUBANK', 11312, 0, 15),
  (11406, 4, 'PAYBANKNAME',  '付款银行',   'S', '', '', NULL, 0, 16),
  (11407, 4, 'PAYBANKNO',    '付款行号',   'S', '', '', NULL, 0, 17),
  (11408, 4, 'PAYACCOUNT',   '付款账号',   'S', '', '', NULL, 0, 18),
  (11409, 4, 'RECINAME',     '收款人',     'S', '', '', NULL, 0, 19),
  (11410, 4, 'RECIBANKNAME', '收款银行',   'S', '', '', NULL, 0, 20),
  (11411, 4, 'RECIBANKNO',   '收款行号',   'S', '', '', NULL, 0, 21),
  (11412, 4, 'RECIACCOUNT',  '收款账号',   'S', '', '', NULL, 0, 22),
  (11413, 4, 'DIGEST',       '用途',       'S', '', '', NULL, 0, 23),
  (11414, 4, 'BDGAGENCY',    '预算单位',   'N', '', 'BDGAGENCY', 11301, 1, 24),
  (11415, 4, 'PROGRAMNAME',  '项目名称',   'S', '', '', NULL, 0, 25),
  (11416, 4, 'N01',          '来源流水',   'N', '', '', NULL, 0, 26),
  -- pay voucher lines (T_SFPAYDETAIL)
  (11501, 5, 'SFPAYITEMID',  '明细流水',   'N', '', '', NULL, 0, 11),
  (11502, 5, 'SFPAYID',      '凭证流水',   'N', '', '', NULL, 0, 12),
  (11503, 5, 'BILLID',       '来源单据',   'N', '', '', NULL, 0, 13),
  (11504, 5, 'BILLDETAILLID','来源明细',   'N', '', '', NULL, 0, 14),
  (11505, 5, 'PROGRAMNAME',  '项目名称',   'S', '', '', NULL, 0, 15),
  (11509, 5, 'RECIACCOUNT',  '收款账号',   'S', '', '', NULL, 0, 19),
  (11510, 5, 'DIGEST',       '用途',       'S', '', '', NULL, 0, 20),
  (11511, 5, 'BDGAGENCY',    '预算单位',   'N', '', 'BDGAGENCY', 11301, 1, 21);

-- Budget agencies: a local one (standard print form) and one from elsewhere (telegraphic transfer).
INSERT INTO T_DICBASEUNIT (ITEMID, ITEMCODE, ITEMNAME, LEVELNO, ISECDEMIC, UNITFUNC) VALUES
  (11001, '001', '市教育局', 1, '0', '1'),
  (11002, '002', '驻京办事处', 1, '1', '1');

INSERT INTO T_DICLIQUBANK (ITEMID, ITEMCODE, ITEMNAME, LEVELNO, LIQUDISPNAME, LIQUBANKNAME, LIQUBANKCODE, LIQUACCOUNT, BANKNAME, BANKNO, ACCOUNTCODE) VALUES
  (11001, '01', '市财政局专户', 1, '市财政局专户', '工商银行市分行', '102001', '6222000011110001', '工商银行市分行', '102001', '6222000011110001');

INSERT INTO T_DICBANKACCOUNT (ITEMID, ITEMCODE, ITEMNAME, LEVELNO, ACCOUNTNAME, ACCOUNTCODE, BANKNAME, BANKNO) VALUES
  (11001, '01', '市第一中学', 1, '市第一中学', '6228000022220001', '建设银行城东支行', '105002'),
  (11002, '02', '市人民医院', 1, '市人民医院', '6228000033330001', '农业银行城西支行', '103003');

INSERT INTO T_DICENUMITEM (ITEMID, ELEMENTCODE, ITEMCODE, ITEMNAME, LEVELNO) VALUES
  (11001, 'PURPOSEOFFUND', '01', '教育经费', 1),
  (11002, 'PURPOSEOFFUND', '02', '医疗经费', 1);

-- Vouchers: the pay voucher screen (11104) and the outgo lines it sums (11102).
INSERT INTO T_VMVOUCHERDEFINE (VOUCHERID, VOUCHERCODE, VOUCHERNAME, VOUCHERCAPTION, VOUCHERMAINTABLE, VOUCHERDETAILTABLE, VOUCHERSTYLE) VALUES
  (11104, '03090801', '专户付款凭证', '财政专户付款凭证', 4, 5, 1),
  (11102, '03090601', '专户支出明细', '财政专户支出明细', 2, 2, 1);

INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (11104, 11401, 1,  0, 0, 60,  1, 0, 0),
  (11104, 401,   2,  0, 0, 110, 1, 0, 0),
  (11104, 11402, 3,  0, 0, 70,  1, 0, 0),
  (11104, 11414, 4,  1, 3, 120, 1, 0, 0),
  (11104, 11415, 5,  0, 0, 120, 1, 0, 0),
  (11104, 11413, 6,  0, 0, 150, 0, 1, 0),
  (11104, 11409, 7,  0, 0, 110, 0, 1, 0),
  (11104, 11410, 8,  0, 0, 120, 0, 0, 0),
  (11104, 11411, 9,  0, 0, 80,  0, 0, 0),
  (11104, 11412, 10, 0, 0, 130, 0, 1, 0),
  (11104, 11405, 11, 0, 0, 110, 0, 0, 0),
  (11104, 11406, 12, 0, 0, 120, 0, 0, 0),
  (11104, 11407, 13, 0, 0, 80,  0, 0, 0),
  (11104, 11408, 14, 0, 0, 130, 0, 0, 0),
  (11104, 403,   15, 0, 0, 100, 1, 1, 0),
  (11104, 11403, 16, 0, 0, 90,  1, 0, 0),
  (11104, 11404, 17, 0, 0, 80,  1, 0, 0),
  (11102, 201,   1,  0, 0, 120, 1, 0, 0),
  (11102, 11202, 2,  0, 0, 60,  1, 0, 0),
  (11102, 203,   3,  0, 0, 90,  1, 0, 0),
  (11102, 205,   4,  0, 0, 200, 1, 0, 0);

INSERT INTO T_VMVOUCHERDETAILCFG (VOUCHERID, COLUMNID, ORDERNO, FCOLCODE, INPUTSTYLE, SHOWSTYLE, ISREADONLY) VALUES
  (11104, 11501, 1,  'SFPAYITEMID',   0, 0, 1),
  (11104, 11502, 2,  'SFPAYID',       0, 0, 1),
  (11104, 11503, 3,  'BILLID',        0, 0, 1),
  (11104, 11504, 4,  'BILLDETAILLID', 0, 0, 1),
  (11104, 11511, 5,  'BDGAGENCY',     1, 3, 1),
  (11104, 11505, 6,  'PROGRAMNAME',   0, 0, 1),
  (11104, 11509, 10, 'RECIACCOUNT',   0, 0, 1),
  (11104, 11510, 11, 'DIGEST',        0, 0, 1),
  (11104, 501,   12, 'CCID',          0, 0, 1),
  (11104, 502,   13, 'AMT',           0, 0, 1),
  (11102, 11201, 1,  'OUTGOID',       0, 0, 1),
  (11102, 11202, 2,  'BILLID',        0, 0, 1),
  (11102, 11208, 3,  'BDGAGENCY',     1, 3, 1),
  (11102, 11203, 4,  'PROGRAMNAME',   0, 0, 1),
  (11102, 11204, 5,  'RECINAME',      0, 0, 1),
  (11102, 11205, 6,  'RECIBANKNAME',  0, 0, 1),
  (11102, 11206, 7,  'RECIBANKNO',    0, 0, 1),
  (11102, 11207, 8,  'RECIACCOUNT',   0, 0, 1),
  (11102, 205,   9,  'DIGEST',        0, 0, 1),
  (11102, 11209, 10, 'CCID',          0, 0, 1),
  (11102, 204,   11, 'AMT',           0, 0, 1);

-- Workflow 4 (pay vouchers): paying out (录入 → 已审核) and revoking it. A pay voucher in either
-- status holds the outgo lines it sums.
INSERT INTO T_WFACTIONDESC (ACTIONDESCID, WFDESCID, NAME, STARTSTATUS, ENDSTATUS, TYPE, FINISH, ACCTTYPE, KEEPACCT, CTRLLEVEL) VALUES
  (11041, 4, '拨付',     0, 1, 0, 0, 0, 0, 0),
  (11042, 4, '取消拨付', 1, 0, 0, 0, 0, 0, 0);

-- Menus: manage (Para2: the outgo-line summary beside the manual type) and query.
INSERT INTO T_PTMENU (MENUID, MENUCODE, MENUNAME, FORMCLASS, BILLTYPEID, ACFUNCTIONID, PARA1, PARA2, PARA3, PARA4) VALUES
  (11001, 'PV',    '付款凭证管理', 'LANDANEX.SF.UI.PV.Forms.PVManageForm', 11104, NULL, 'PVManageUIC',
   '2*11102*1*LANDANEX.SF.UI.PV.UIC.PVSourceSumUIC.PVSourceZHTJDSumUIC*专户支出明细', NULL, NULL),
  (11002, 'PVQRY', '付款凭证查询', 'LANDANEX.SF.UI.PV.Forms.PVManageForm', 11104, NULL, 'PVQueryUIC', NULL, NULL, NULL);

INSERT INTO T_WFMENU (MENUID, WFDESCID, ACTIONDESCID) VALUES
  (11001, 4, 11041),
  (11002, 4, 11041);

INSERT INTO T_CABUTTON (BUTTONID, BUTTONKEY, CAPTION, IMAGEKEY, ACTIONDESCID) VALUES
  (11001, 'Query',          '查询',     'search_16.ico',   NULL),
  (11002, 'Add',            '新增',     'ADD_16.ICO',      41),
  (11003, 'Modi',           '修改',     'EDIT_16.ICO',     42),
  (11004, 'Del',            '删除',     'delete_16.ico',   43),
  (11005, 'SaveVoucher',    '保存',     'SAVE_16.ICO',     NULL),
  (11006, 'Cancel',         '取消',     'cancel_16.ico',   NULL),
  (11007, 'Payment',        '拨付',     'confirm_16.ico',  11041),
  (11008, 'UnPayment',      '取消拨付', 'UNDO_16.ICO',     11042),
  (11009, 'GetBillHistory', '历史',     'history_16.ico',  NULL),
  (11010, 'Print',          '打印',     'PRINT_16.ICO',    NULL),
  (11011, 'Preview',        '预览',     'PrintView_16.ICO', NULL),
  (11012, 'PrintSet',       '打印设置', 'ADMIN_16.ICO',    NULL),
  (11013, 'PrintOffsetSet', '打印微调', 'applications_16.ico', NULL),
  (11014, 'QueryVoucher',   '查询',     'search_16.ico',   NULL);

INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES
  (11001, NULL, 11001, 1), (11001, NULL, 11002, 2), (11001, NULL, 11003, 3), (11001, NULL, 11004, 4),
  (11001, NULL, 11005, 5), (11001, NULL, 11006, 6), (11001, NULL, 11007, 7), (11001, NULL, 11008, 8),
  (11001, NULL, 11009, 9), (11001, NULL, 11010, 10), (11001, NULL, 11011, 11), (11001, NULL, 11012, 12),
  (11001, NULL, 11013, 13),
  (11002, NULL, 11014, 1), (11002, NULL, 11009, 2), (11002, NULL, 11010, 3), (11002, NULL, 11011, 4);

-- Pay voucher lines are taken over by revenue bills downstream (T_MCSTEPDTO by CCID and line).
INSERT INTO T_MCSTEPDESC (ITEMID, FROMVOUCHERID, TOVOUCHERID, TOVOUCHERNAME) VALUES
  (11050, 11104, 101, '专户收入单');

-- Finished outgo bills whose lines the pay vouchers sum (the outgo screen is another issue's):
-- bill 11001 with two lines, bill 11002 with one, each finished in workflow 2.
INSERT INTO T_SFOUTGO (OUTGOID, BILLID, BILLNO, BILLSEQ, SFACCOUNT, BUSSIDATE, DIGEST, PROGRAMNAME, BDGAGENCY,
                       RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, AMT, BILLGENTYPE, BDGYEAR) VALUES
  (11001, 11001, '市付2024010001号', 11001, 1, '2024-01-05', '购置教学设备', '教学设备购置', 11001,
   '市第一中学', '建设银行城东支行', '105002', '6228000022220001', 1200.00, 0, '2024'),
  (11002, 11001, '市付2024010001号', 11002, 1, '2024-01-05', '购置教学设备', '图书采购', 11001,
   '市第一中学', '建设银行城东支行', '105002', '6228000022220001', 800.00, 0, '2024'),
  (11003, 11002, '市付2024010002号', 11003, 1, '2024-01-08', '驻京办房租', '办公用房租赁', 11002,
   '北京物业公司', '工商银行北京分行', '102100', '6222000044440001', 5000.00, 0, '2024');

INSERT INTO T_WFDTO (BILLID, WFDESCID, STATUS, OWNERID, CALLERID, CREATEDATE, UPDATEDATE) VALUES
  (11001, 2, 2, 1, 1, '2024-01-05 09:00:00', '2024-01-06 09:00:00'),
  (11002, 2, 2, 1, 1, '2024-01-08 09:00:00', '2024-01-09 09:00:00');

-- Print schemes of the pay voucher (ticket printer templates): standard and telegraphic
-- transfer; each maps voucher columns to template controls (BDGAGENCY through its item table).
INSERT INTO T_PUBVOUCHERPRINT (VOUCHERPRINTID, VOUCHERID, PRINTTEMPLATE, PARA1, PARA2, MEMO) VALUES
  (11001, 11104, 'PV_STD', 'YSBKPZ.TIC',    '付款凭证（标准格式）', ''),
  (11002, 11104, 'PV_DH',  'YSBKPZ_DH.TIC', '付款凭证（电汇格式）', '');

INSERT INTO T_PUBVOUCHERPRINTCOLUMN (VPCOLID, VOUCHERPRINTID, COLUMNID, COLUMNCODE, TEMPCTRLNAME, DICCOLUMNCODE) VALUES
  (11001, 11001, 401,   'SFPAYNO',     'txtPayNo',       ''),
  (11002, 11001, 11414, 'BDGAGENCY',   'txtAgency',      'ITEMNAME'),
  (11003, 11001, 11409, 'RECINAME',    'txtReciName',    ''),
  (11004, 11001, 11412, 'RECIACCOUNT', 'txtReciAccount', ''),
  (11005, 11001, 11410, 'RECIBANKNAME','txtReciBank',    ''),
  (11006, 11001, 11413, 'DIGEST',      'txtDigest',      ''),
  (11007, 11001, 403,   'AMT',         'txtAmt',         ''),
  (11011, 11002, 401,   'SFPAYNO',     'txtPayNo',       ''),
  (11012, 11002, 11414, 'BDGAGENCY',   'txtAgency',      'ITEMNAME'),
  (11013, 11002, 11409, 'RECINAME',    'txtReciName',    ''),
  (11014, 11002, 11412, 'RECIACCOUNT', 'txtReciAccount', ''),
  (11015, 11002, 11411, 'RECIBANKNO',  'txtReciBankNo',  ''),
  (11016, 11002, 403,   'AMT',         'txtAmt',         '');

-- Report templates the bill screens print through BasePrint: each bill voucher's template (chosen
-- through T_PUBVOUCHERPRINT) names the queries of its main and detail bands, aliased pm as the
-- screens' conditions (" WHERE pm.BILLID IN (...) order by BILLID") expect.
INSERT INTO T_PUBVOUCHERPRINT (VOUCHERPRINTID, VOUCHERID, PRINTTEMPLATE, PARA1, PARA2, MEMO) VALUES
  (11021, 101, 'SF_REVENUE', '', '专户收入单', '专户收入单'),
  (11022, 102, 'SF_OUTGO',   '', '专户支出单', '专户支出单'),
  (11023, 103, 'SF_BALANCE', '', '专户收支余单', '专户收支余单');

INSERT INTO T_PTREPORT (REPORTCODE, REPORTNAME, MAINSQL, DETAILSQL) VALUES
  ('SF_REVENUE', '专户收入单', 'SELECT pm.BILLID, pm.BILLNO, pm.BUSSIDATE, pm.DIGEST, pm.AMT FROM T_SFREVENUE pm', 'SELECT pm.BILLID, pm.BILLNO, pm.BUSSIDATE, pm.DIGEST, pm.AMT FROM T_SFREVENUE pm'),
  ('SF_OUTGO', '专户支出单', 'SELECT pm.BILLID, pm.BILLNO, pm.DIGEST, pm.RECINAME, pm.AMT FROM T_SFOUTGO pm', 'SELECT pm.BILLID, pm.BILLNO, pm.DIGEST, pm.RECINAME, pm.AMT FROM T_SFOUTGO pm'),
  ('SF_BALANCE', '专户收支余单', 'SELECT pm.BILLID, pm.BILLNO, pm.DIGEST, pm.AMT FROM T_SFBALANCE pm', 'SELECT pm.BILLID, pm.BILLNO, pm.DIGEST, pm.AMT FROM T_SFBALANCE pm');
