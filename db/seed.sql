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
  (101, 103, 7, 1, 2, 80,  1, 0, 0),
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
-- The list query of the revenue bills, opened from its menu
-- =============================================================================================
-- The menu element: a screen's title names its menu (DCService.GetSingleElementItem("MENU", MenuID)).
INSERT INTO T_DICTABLE (TABLEID, TABLECODE, TABLENAME, KEYCOLUMN, CODECOLUMN, NAMECOLUMN) VALUES
  (7001, 'T_PTMENU', '菜单', 'MENUID', 'MENUCODE', 'MENUNAME');
INSERT INTO T_DICELEMENT (ELEMENTCODE, ELEMENTNAME, TABLEID) VALUES
  ('MENU', '菜单', 7001);

-- The key column of the account sets, so that a bill's SFACCOUNT shows as its account set's
-- [code]name in the grids.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, USELEVEL, ORDERNO) VALUES
  (7001, 11, 'ITEMID', '标识', 'N', '9', '', 0, 0);
UPDATE T_DICTABLECOLUMN SET SOURCECOLUMNID = 7001 WHERE COLUMNID = 102;

-- The revenue bill's keys, hidden columns of its grid: a screen reads a row's bill by BILLID.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, USELEVEL, ORDERNO) VALUES
  (7002, 1, 'BILLID',    '单据ID',   'N', '9', '', 0, 7),
  (7003, 1, 'REVENUEID', '收入单ID', 'N', '9', '', 0, 8);
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (101, 7002, 7, 0, 0, 0, 1, 0, 0),
  (101, 7003, 8, 0, 0, 0, 1, 0, 0);

-- REVLIST: the revenue bills' list query (QryForm on the revenue voucher 101).
INSERT INTO T_PTMENU (MENUID, MENUCODE, MENUNAME, FORMCLASS, BILLTYPEID, ACFUNCTIONID, PARA1, PARA2, PARA3, PARA4) VALUES
  (7001, 'REVLIST', '专户收入单查询', 'LANDANEX.SF.UI.QRY.QryForm', 101, NULL, NULL, NULL, NULL, NULL);

-- Its buttons, keyed as QryForm's ToolClick reads them.
INSERT INTO T_CABUTTON (BUTTONID, BUTTONKEY, CAPTION, IMAGEKEY, ACTIONDESCID) VALUES
  (7001, '查询',      '查询', 'search_16.ico',      NULL),
  (7002, 'SaveExcel', '另存', 'SaveAsExcel_16.ico', NULL),
  (7003, '帮助',      '帮助', 'HELP_16.ICO',        NULL),
  (7004, '关闭',      '关闭', 'CLOSE_16.ICO',       NULL);
INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES
  (7001, NULL, 7001, 1),
  (7001, NULL, 7002, 2),
  (7001, NULL, 7003, 3),
  (7001, NULL, 7004, 4);

-- The seeded user sees the bills of the two seeded account sets through REVLIST.
INSERT INTO T_CADATARIGHT (USERID, MENUID, ELEMENTCODE, ITEMID) VALUES
  (1, 7001, 'SFACCOUNT', 1),
  (1, 7001, 'SFACCOUNT', 2);

-- Three revenue bills (one line each) waiting for their check, numbered in past months so the
-- serial numbers drawn now don't meet them.
INSERT INTO T_SFREVENUE (REVENUEID, BILLID, BILLSEQ, VOUCHERID, SFACCOUNT, BILLNO, BILLGENTYPE, BUSSIDATE, AMT, DIGEST,
                         MAKEDATE, MAKEPER, BILLSTATUS, BDGYEAR) VALUES
  (7001, 7001, 7001, 101, 1, '市收2026100001号', 0, '2026-10-12', 1200.00, '国有资源有偿使用收入', '2026-10-12', '系统管理员', 0, '2026'),
  (7002, 7002, 7002, 101, 1, '市收2026110001号', 0, '2026-11-03', 350.50,  '罚没收入',             '2026-11-03', '系统管理员', 0, '2026'),
  (7003, 7003, 7003, 101, 2, '县收2026110001号', 0, '2026-11-03', 80.00,   '行政事业性收费收入',   '2026-11-03', '系统管理员', 0, '2026');
INSERT INTO T_WFDTO (BILLID, WFDESCID, STATUS, OWNERID, CALLERID, CREATEDATE, UPDATEDATE) VALUES
  (7001, 1, 0, 1, 1, '2026-10-12 09:00:00', '2026-10-12 09:00:00'),
  (7002, 1, 0, 1, 1, '2026-11-03 09:00:00', '2026-11-03 09:00:00'),
  (7003, 1, 0, 1, 1, '2026-11-03 09:30:00', '2026-11-03 09:30:00');

-- =============================================================================================
-- The summary query: the sums of the revenue, outgo and balance bills by account
-- =============================================================================================
-- The elements the summary groups and splits by, kept in the shared enum table: the item type of
-- a bill (SFITEMTYPE), the in-type of a revenue bill (SFINTYPE, codes 0101..0105) and the out-type
-- of an outgo bill (SFOUTTYPE, codes 0201..0205); V_SFBILL splits the amounts by these codes.
INSERT INTO T_DICELEMENT (ELEMENTCODE, ELEMENTNAME, TABLEID) VALUES
  ('SFITEMTYPE', '专户项目类型', 12),
  ('SFINTYPE',   '专户收入类型', 12),
  ('SFOUTTYPE',  '专户支出类型', 12);
INSERT INTO T_DICENUMITEM (ITEMID, ELEMENTCODE, ITEMCODE, ITEMNAME, LEVELNO) VALUES
  (13001, 'SFITEMTYPE', '01',   '行政事业性收费', 1),
  (13002, 'SFITEMTYPE', '02',   '政府性基金',     1),
  (13003, 'SFITEMTYPE', '03',   '其他非税收入',   1),
  (13011, 'SFINTYPE',   '0101', '缴入收入',       1),
  (13012, 'SFINTYPE',   '0102', '上级拨入',       1),
  (13013, 'SFINTYPE',   '0103', '利息收入',       1),
  (13014, 'SFINTYPE',   '0104', '内转收入',       1),
  (13015, 'SFINTYPE',   '0105', '其他收入',       1),
  (13021, 'SFOUTTYPE',  '0201', '拨付支出',       1),
  (13022, 'SFOUTTYPE',  '0202', '上缴上级',       1),
  (13023, 'SFOUTTYPE',  '0203', '利息支出',       1),
  (13024, 'SFOUTTYPE',  '0204', '内转支出',       1),
  (13025, 'SFOUTTYPE',  '0205', '其他支出',       1);

-- The view as a table (DC): its group columns, its amounts, and CCID, the column the generated
-- query sorts on and QrySumForm takes the sort off again. An item of the enum table shows by ITEMID.
INSERT INTO T_DICTABLE (TABLEID, TABLECODE, TABLENAME, KEYCOLUMN, CODECOLUMN, NAMECOLUMN) VALUES
  (13001, 'V_SFBILL', '专户收支汇总', 'BILLID', 'BILLNO', 'BILLNO');
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, SOURCECOLUMNID, USELEVEL, ORDERNO) VALUES
  (13020, 12,    'ITEMID',     '标识',           'N', '9', '',           NULL,  0, 0),
  (13001, 13001, 'E09',        '扩展要素09',     'N', '9', '',           NULL,  0, 1),
  (13002, 13001, 'SFACCOUNT',  '专户账套',       'N', '',  'SFACCOUNT',  7001,  1, 2),
  (13003, 13001, 'SFITEMTYPE', '专户项目类型',   'N', '',  'SFITEMTYPE', 13020, 1, 3),
  (13004, 13001, 'INAMT',      '收入合计',       'N', '',  '',           NULL,  0, 4),
  (13005, 13001, 'IN0101AMT',  '缴入收入',       'N', '',  '',           NULL,  0, 5),
  (13006, 13001, 'IN0102AMT',  '上级拨入',       'N', '',  '',           NULL,  0, 6),
  (13007, 13001, 'IN0103AMT',  '利息收入',       'N', '',  '',           NULL,  0, 7),
  (13008, 13001, 'IN0104AMT',  '内转收入',       'N', '',  '',           NULL,  0, 8),
  (13009, 13001, 'IN0105AMT',  '其他收入',       'N', '',  '',           NULL,  0, 9),
  (13010, 13001, 'OUTAMT',     '支出合计',       'N', '',  '',           NULL,  0, 10),
  (13011, 13001, 'OUT0201AMT', '拨付支出',       'N', '',  '',           NULL,  0, 11),
  (13012, 13001, 'OUT0202AMT', '上缴上级',       'N', '',  '',           NULL,  0, 12),
  (13013, 13001, 'OUT0203AMT', '利息支出',       'N', '',  '',           NULL,  0, 13),
  (13014, 13001, 'OUT0204AMT', '内转支出',       'N', '',  '',           NULL,  0, 14),
  (13015, 13001, 'OUT0205AMT', '其他支出',       'N', '',  '',           NULL,  0, 15),
  (13016, 13001, 'USAMT',      '收支余',         'N', '',  '',           NULL,  0, 16),
  (13017, 13001, 'JYAMT',      '结余',           'N', '',  '',           NULL,  0, 17),
  (13018, 13001, 'CCID',       '指标',           'N', '9', '',           NULL,  0, 18);

-- The summary "voucher": its main table is V_SFBILL; the grid shows the group columns and the sums
-- in the order of the summing sub-select; account and item type are the filter's pickers.
INSERT INTO T_VMVOUCHERDEFINE (VOUCHERID, VOUCHERCODE, VOUCHERNAME, VOUCHERCAPTION, VOUCHERMAINTABLE, VOUCHERDETAILTABLE, VOUCHERSTYLE) VALUES
  (13001, '030910', '专户收支汇总', '财政专户收支汇总', 13001, 0, 0);
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (13001, 13001, 1,  0, 0, 70,  1, 0, 0),
  (13001, 13002, 2,  1, 3, 130, 1, 0, 0),
  (13001, 13003, 3,  1, 3, 130, 1, 0, 0),
  (13001, 13004, 4,  0, 0, 100, 1, 0, 0),
  (13001, 13005, 5,  0, 0, 90,  1, 0, 0),
  (13001, 13006, 6,  0, 0, 90,  1, 0, 0),
  (13001, 13007, 7,  0, 0, 90,  1, 0, 0),
  (13001, 13008, 8,  0, 0, 90,  1, 0, 0),
  (13001, 13009, 9,  0, 0, 90,  1, 0, 0),
  (13001, 13010, 10, 0, 0, 100, 1, 0, 0),
  (13001, 13011, 11, 0, 0, 90,  1, 0, 0),
  (13001, 13012, 12, 0, 0, 90,  1, 0, 0),
  (13001, 13013, 13, 0, 0, 90,  1, 0, 0),
  (13001, 13014, 14, 0, 0, 90,  1, 0, 0),
  (13001, 13015, 15, 0, 0, 90,  1, 0, 0),
  (13001, 13016, 16, 0, 0, 100, 1, 0, 0),
  (13001, 13017, 17, 0, 0, 100, 1, 0, 0);

-- SUMQRY: the summary query (QrySumForm on the summary voucher), with the list query's buttons.
INSERT INTO T_PTMENU (MENUID, MENUCODE, MENUNAME, FORMCLASS, BILLTYPEID, ACFUNCTIONID, PARA1, PARA2, PARA3, PARA4) VALUES
  (13001, 'SUMQRY', '专户收支汇总查询', 'LANDANEX.SF.UI.QRY.QrySumForm', 13001, NULL, NULL, NULL, NULL, NULL);
INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES
  (13001, NULL, 7001, 1),
  (13001, NULL, 7002, 2),
  (13001, NULL, 7003, 3),
  (13001, NULL, 7004, 4);

-- The seeded user sums the bills of the two seeded account sets.
INSERT INTO T_CADATARIGHT (USERID, MENUID, ELEMENTCODE, ITEMID) VALUES
  (1, 13001, 'SFACCOUNT', 1),
  (1, 13001, 'SFACCOUNT', 2);

-- Outgo bills with budget-target picking. Ids 9000-9999.
-- Menus OUT (entry), OUTCHK (audit), OUTFIN (final approval), OUTQRY (query) on the outgo
-- voucher 102 (030906) and its workflow 2 (actions 21 add .. 27 revoke final approval).
-- =============================================================================================
-- The outgo bill's account set shows as [code]name through the account sets' key column.
UPDATE T_DICTABLECOLUMN SET SOURCECOLUMNID = 7001 WHERE COLUMNID = 202;

-- The receiving accounts (element SFRECEIVEACCOUNT), picked in a line's account cell: the
-- account's name, number, bank and bank number fill the line.
INSERT INTO T_DICTABLE (TABLEID, TABLECODE, TABLENAME, KEYCOLUMN, CODECOLUMN, NAMECOLUMN) VALUES
  (9001, 'T_DICBANKACCOUNT', '收款账户', 'ITEMID', 'ITEMCODE', 'ITEMNAME');
INSERT INTO T_DICELEMENT (ELEMENTCODE, ELEMENTNAME, TABLEID) VALUES
  ('SFRECEIVEACCOUNT', '收款账户', 9001);
INSERT INTO T_DICBANKACCOUNT (ITEMID, ITEMCODE, ITEMNAME, LEVELNO, ACCOUNTNAME, ACCOUNTCODE, BANKNAME, BANKNO) VALUES
  (9001, '0001', '市第一中学',   1, '市第一中学',   '6222000011112222', '工商银行市分行营业部', '102100000011'),
  (9002, '0002', '市人民医院',   1, '市人民医院',   '6217000033334444', '建设银行市分行',       '105100000022'),
  (9003, '0003', '县农业技术站', 1, '县农业技术站', '6228000055556666', '农业银行县支行',       '103100000033');

-- The outgo bill's columns the screens look up (GetFieldVColNo) and the line's receiving account.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, SOURCECOLUMNID, USELEVEL, ORDERNO) VALUES
  (9001, 2, 'BILLID',        '单据ID',     'N', '9', '',                 NULL, 0, 6),
  (9002, 2, 'OUTGOID',       '明细ID',     'N', '9', '',                 NULL, 0, 7),
  (9003, 2, 'CCID',          '指标',       'N', '9', '',                 NULL, 0, 8),
  (9004, 2, 'MAKEPER',       '制单人',     'S', '',  '',                 NULL, 0, 9),
  (9005, 2, 'RECIACCOUNTID', '收款账户',   'N', '',  'SFRECEIVEACCOUNT', 9020, 0, 10),
  (9006, 2, 'RECINAME',      '收款人',     'S', '',  '',                 NULL, 0, 11),
  (9007, 2, 'RECIACCOUNT',   '收款账号',   'S', '',  '',                 NULL, 0, 12),
  (9008, 2, 'RECIBANKNAME',  '收款银行',   'S', '',  '',                 NULL, 0, 13),
  (9009, 2, 'RECIBANKNO',    '收款行号',   'S', '',  '',                 NULL, 0, 14),
  (9020, 9001, 'ITEMID',     '标识',       'N', '9', '',                 NULL, 0, 0);

-- Main grid: number, account set, date, digest, then the maker and the (hidden) bill id.
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (102, 9004, 5, 0, 0, 80, 1, 0, 0),
  (102, 9001, 6, 0, 0, 0,  1, 0, 0);
-- Detail grid: the target (from the picking), the amount, the receiving account (picked in the
-- 收款账号 or 收款人 cell, the rest filled from it), the line id last.
INSERT INTO T_VMVOUCHERDETAILCFG (VOUCHERID, COLUMNID, ORDERNO, FCOLCODE, INPUTSTYLE, SHOWSTYLE, ISREADONLY) VALUES
  (102, 9003, 0, 'CCID',          0, 0, 1),
  (102, 9007, 2, 'RECIACCOUNT',   0, 0, 0),
  (102, 9006, 3, 'RECINAME',      0, 0, 0),
  (102, 9008, 4, 'RECIBANKNAME',  0, 0, 1),
  (102, 9009, 5, 'RECIBANKNO',    0, 0, 1),
  (102, 9005, 6, 'RECIACCOUNTID', 0, 3, 1),
  (102, 9002, 7, 'OUTGOID',       0, 0, 1);

-- The budget targets (737) carry their account set: the select-source window requires it as a
-- condition and filters the targets by it and by the user's data rights.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, SOURCECOLUMNID, USELEVEL, ORDERNO) VALUES
  (9010, 7, 'SFACCOUNT', '专户账套', 'N', '', 'SFACCOUNT', 7001, 1, 5);
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (737, 9010, 0, 2, 3, 120, 1, 1, 0);
INSERT INTO T_VMVOUCHERMAINSELECT (VOUCHERID, COLUMNID, ORDERNO) VALUES
  (737, 9010, 0);

-- Four targets at phrase 60: three of the city's account set (one used up), one of the county's.
INSERT INTO T_MABALANCE (CTRLID, CCID, PHRASECODE, ORIGINALBAL, ENDBAL, CURBAL, SFACCOUNT) VALUES
  (9001, 9001, 60, 5000.00, 0.00,    5000.00, 1),
  (9002, 9002, 60, 2000.00, 500.00,  1500.00, 1),
  (9003, 9003, 60, 1000.00, 1000.00, 0.00,    1),
  (9004, 9004, 60, 800.00,  0.00,    800.00,  2);

-- The menus: the entry keeps its rows' pending action in column 0 (NEW), the others tick rows
-- there (CHECK).
INSERT INTO T_PTMENU (MENUID, MENUCODE, MENUNAME, FORMCLASS, BILLTYPEID, ACFUNCTIONID, PARA1, PARA2, PARA3, PARA4) VALUES
  (9001, 'OUT',    '专户支出单录入', 'LANDANEX.SF.UI.BILL.BillOutGoForm', 102, NULL, 'BillOutGoActionUIC', 'NEW',   NULL, NULL),
  (9002, 'OUTCHK', '专户支出单审核', 'LANDANEX.SF.UI.BILL.BillOutGoForm', 102, NULL, 'BillOutGoActionUIC', 'CHECK', NULL, NULL),
  (9003, 'OUTFIN', '专户支出单终审', 'LANDANEX.SF.UI.BILL.BillOutGoForm', 102, NULL, 'BillOutGoActionUIC', 'CHECK', NULL, NULL),
  (9004, 'OUTQRY', '专户支出单查询', 'LANDANEX.SF.UI.BILL.BillOutGoForm', 102, NULL, 'BillOutGoQueryUIC',  'CHECK', NULL, NULL);

-- Each menu's workflow and the action it performs (the list it shows: every bill for the entry,
-- those waiting for / done by the check or the final approval; the query chooses).
INSERT INTO T_WFMENU (MENUID, WFDESCID, ACTIONDESCID) VALUES
  (9001, 2, 21),
  (9002, 2, 24),
  (9003, 2, 26),
  (9004, 2, NULL);

-- The buttons: workflow actions keyed by act, the others by the controller's method.
INSERT INTO T_CABUTTON (BUTTONID, BUTTONKEY, CAPTION, IMAGEKEY, ACTIONDESCID) VALUES
  (9001, 'Add',                 '新增',     '16_EdtAddRow.png',   21),
  (9002, 'Modi',                '修改',     '16_EditModify.PNG',  22),
  (9003, 'Del',                 '删除',     '16_Edtdel.png',      23),
  (9004, 'Check',               '审核',     'confirm_16.ico',     24),
  (9005, 'UnCheck',             '取消审核', 'REDO_16.ICO',        25),
  (9006, 'Down',                '终审',     'confirm_16.ico',     26),
  (9007, 'UnDown',              '取消终审', 'REDO_16.ICO',        27),
  (9010, 'SaveBill',            '保存',     '16_EdtSave.png',     NULL),
  (9011, 'Cancel',              '取消',     '16_EdtUndo.png',     NULL),
  (9012, 'QueryBill',           '查询',     '16_EdtFind.png',     NULL),
  (9013, 'SelectSourceVoucher', '选择指标', '16_EdtImport.png',   NULL),
  (9014, 'AddDetailRow',        '加行',     'Insert.ico',         NULL),
  (9015, 'AddSourceVoucher',    '复制加行', '16_EdtAddRow.png',   NULL),
  (9016, 'DelDetailRow',        '删行',     'Delete.ico',         NULL),
  (9017, 'GetBillHistory',      '历史',     '16_EdtTrace.png',    NULL),
  (9018, 'SelectAllBill',       '全选',     '16_EdtAddRow.png',   NULL),
  (9019, 'UnSelectAllBill',     '全清',     '16_EdtZero.png',     NULL),
  (9020, 'SaveExcelFile',       '导出',     '16_SysExport.PNG',   NULL),
  (9021, 'CloseForm',           '关闭',     '16_SysCloseWin.png', NULL);
INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES
  (9001, NULL, 9012, 1), (9001, NULL, 9001, 2), (9001, NULL, 9002, 3), (9001, NULL, 9003, 4),
  (9001, NULL, 9010, 5), (9001, NULL, 9011, 6), (9001, NULL, 9013, 7), (9001, NULL, 9014, 8),
  (9001, NULL, 9015, 9), (9001, NULL, 9016, 10), (9001, NULL, 9017, 11), (9001, NULL, 9020, 12),
  (9001, NULL, 9021, 13),
  (9002, NULL, 9012, 1), (9002, NULL, 9004, 2), (9002, NULL, 9005, 3), (9002, NULL, 9018, 4),
  (9002, NULL, 9019, 5), (9002, NULL, 9017, 6), (9002, NULL, 9020, 7), (9002, NULL, 9021, 8),
  (9003, NULL, 9012, 1), (9003, NULL, 9006, 2), (9003, NULL, 9007, 3), (9003, NULL, 9018, 4),
  (9003, NULL, 9019, 5), (9003, NULL, 9017, 6), (9003, NULL, 9020, 7), (9003, NULL, 9021, 8),
  (9004, NULL, 9012, 1), (9004, NULL, 9017, 2), (9004, NULL, 9020, 3), (9004, NULL, 9021, 4);

-- The seeded user works on both account sets through every menu of this section.
INSERT INTO T_CADATARIGHT (USERID, MENUID, ELEMENTCODE, ITEMID)
  SELECT 1, m.MENUID, 'SFACCOUNT', a.ITEMID FROM T_PTMENU m, T_DICSFACCOUNTITEM a
  WHERE m.MENUID BETWEEN 9001 AND 9004 AND a.ITEMID IN (1, 2);

-- Revenue bills and their import from Excel
-- Menus REV (entry), REVCHK (audit), REVFIN (final approval), REVQRY (query) on the revenue
-- voucher 101 (030905) and its workflow 1 (actions 11 add .. 17 revoke final approval).
-- =============================================================================================
-- Elements the revenue screens read; each is added unless another section has it already.
-- ELEMENT10: the revenue kinds the screen
-- lists (0201 entered, 0203 from targets, 0204 superior's, 0205 last year's balance, 0206 this
-- year's revenue; 0202 is the plan vouchers' internal transfer); ISMERGE: whether a line joins the
-- target of equal lines; SFITEMTYPE: the revenue item type (cleared when the account changes).
INSERT INTO T_DICTABLE (TABLEID, TABLECODE, TABLENAME, KEYCOLUMN, CODECOLUMN, NAMECOLUMN) VALUES
  (8002, 'T_DICEXTENSION10', '扩展要素10', 'ITEMID', 'ITEMCODE', 'ITEMNAME');

INSERT INTO T_DICELEMENT (ELEMENTCODE, ELEMENTNAME, TABLEID)
  SELECT e.ELEMENTCODE, e.ELEMENTNAME, e.TABLEID FROM
    (SELECT 'ELEMENT10' AS ELEMENTCODE, '收入类别' AS ELEMENTNAME, 8002 AS TABLEID FROM DUAL UNION ALL
     SELECT 'ISMERGE', '是否合并', 12 FROM DUAL UNION ALL
     SELECT 'SFITEMTYPE', '收入项目类型', 12 FROM DUAL) e
  WHERE NOT EXISTS (SELECT 1 FROM T_DICELEMENT d WHERE d.ELEMENTCODE = e.ELEMENTCODE);

INSERT INTO T_DICEXTENSION10 (ITEMID, ITEMCODE, ITEMNAME, LEVELNO)
  SELECT i.ITEMID, i.ITEMCODE, i.ITEMNAME, 1 FROM
    (SELECT 8001 AS ITEMID, '0201' AS ITEMCODE, '专户收入' AS ITEMNAME FROM DUAL UNION ALL
     SELECT 8002, '0202', '指标转入收入' FROM DUAL UNION ALL
     SELECT 8003, '0203', '收入指标归集' FROM DUAL UNION ALL
     SELECT 8004, '0204', '上级补助收入' FROM DUAL UNION ALL
     SELECT 8005, '0205', '上年结余' FROM DUAL UNION ALL
     SELECT 8006, '0206', '本年收入' FROM DUAL) i
  WHERE NOT EXISTS (SELECT 1 FROM T_DICEXTENSION10 x WHERE x.ITEMCODE = i.ITEMCODE);

INSERT INTO T_DICENUMITEM (ITEMID, ELEMENTCODE, ITEMCODE, ITEMNAME, LEVELNO) VALUES
  (8001, 'ISMERGE',    '0',  '不合并',       1),
  (8002, 'ISMERGE',    '1',  '合并',         1),
  (8011, 'SFITEMTYPE', '01', '财政专户收入', 1),
  (8012, 'SFITEMTYPE', '02', '其他收入',     1);

-- The item tables' key columns, which the element columns of a bill point at (SOURCECOLUMNID):
-- the grids and the Excel export show an element column's item through them.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, USELEVEL, ORDERNO) VALUES
  (8011, 11,   'ITEMID', '编号', 'N', '9', '', 0, 0),
  (8012, 12,   'ITEMID', '编号', 'N', '9', '', 0, 0),
  (8013, 8002, 'ITEMID', '编号', 'N', '9', '', 0, 0);
UPDATE T_DICTABLECOLUMN SET SOURCECOLUMNID = 8011 WHERE COLUMNID = 102;
UPDATE T_DICTABLECOLUMN SET SOURCECOLUMNID = 8012 WHERE COLUMNID = 103;

-- The revenue bill's columns the screen's code looks up (GetFieldVColNo): the keys, the target,
-- the revenue kind, the merge flag and the item type.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, SOURCECOLUMNID, USELEVEL, ORDERNO) VALUES
  (8001, 1, 'BILLID',     '单据ID',   'N', '9', '',           NULL, 0, 7),
  (8002, 1, 'REVENUEID',  '收入ID',   'N', '9', '',           NULL, 0, 8),
  (8003, 1, 'CCID',       '指标',     'N', '9', '',           NULL, 0, 9),
  (8004, 1, 'E10',        '收入类别', 'N', '',  'ELEMENT10',  8013, 1, 10),
  (8005, 1, 'ISMERGE',    '是否合并', 'N', '',  'ISMERGE',    8012, 1, 11),
  (8006, 1, 'SFITEMTYPE', '项目类型', 'N', '',  'SFITEMTYPE', 8012, 1, 12);

INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (101, 8004, 7,  1, 2, 100, 1, 0, 0),
  (101, 8001, 8,  0, 0, 0,   1, 0, 0),
  (101, 8002, 9,  0, 0, 0,   1, 0, 0),
  (101, 8003, 10, 0, 0, 0,   1, 0, 0),
  (101, 8005, 11, 1, 2, 0,   1, 0, 0),
  (101, 8006, 12, 1, 3, 0,   1, 0, 0);

-- The menus: the form, the voucher, the controller (Para1) and the tick column (Para2 CHECK).
INSERT INTO T_PTMENU (MENUID, MENUCODE, MENUNAME, FORMCLASS, BILLTYPEID, ACFUNCTIONID, PARA1, PARA2) VALUES
  (8001, 'REV',    '收入单录入', 'LANDANEX.SF.UI.BILL.BillRevenueForm', 101, NULL, 'BillRevenueActionUIC', 'NEW'),
  (8002, 'REVCHK', '收入单审核', 'LANDANEX.SF.UI.BILL.BillRevenueForm', 101, NULL, 'BillRevenueActionUIC', 'CHECK'),
  (8003, 'REVFIN', '收入单终审', 'LANDANEX.SF.UI.BILL.BillRevenueForm', 101, NULL, 'BillRevenueActionUIC', 'CHECK'),
  (8004, 'REVQRY', '收入单查询', 'LANDANEX.SF.UI.BILL.BillRevenueForm', 101, NULL, 'BillRevenueQueryUIC',  'CHECK');

-- Each menu works on workflow 1; the entry menu performs the add (every bill is listed), the audit
-- and final menus list the bills waiting for / done by their action; the query menu picks its own.
INSERT INTO T_WFMENU (MENUID, WFDESCID, ACTIONDESCID) VALUES
  (8001, 1, 11),
  (8002, 1, 14),
  (8003, 1, 16),
  (8004, 1, NULL);

-- Buttons: the workflow ones carry their action (the import opens lines for the add action and
-- they are saved by it); the others name the controller's method.
INSERT INTO T_CABUTTON (BUTTONID, BUTTONKEY, CAPTION, IMAGEKEY, ACTIONDESCID) VALUES
  (8001, 'Add',             '新增',     '16_EdtAddRow.png',       11),
  (8002, 'Modi',            '修改',     '16_EditModify.PNG',      12),
  (8003, 'Del',             '删除',     '16_Edtdel.png',          13),
  (8004, 'SaveBill',        '保存',     '16_EdtSave.png',         NULL),
  (8005, 'Cancel',          '取消',     'REDO_16.ICO',            NULL),
  (8006, 'ImpExcelUI',      '导入',     '16_EdtExport.png',       11),
  (8007, 'QueryBill',       '查询',     '16_EdtFind.png',         NULL),
  (8008, 'GetBillHistory',  '历史',     '16_EdtTrace.png',        NULL),
  (8009, 'SaveExcelFile',   '导出',     'SaveAsExcel_16.ico',     NULL),
  (8010, 'SaveModelFile',   '模板',     '16_EdtExport.png',       NULL),
  (8011, 'Preview',         '预览',     '16_SysPrintPreview.png', NULL),
  (8012, 'Print',           '打印',     '16_SysPrint.png',        NULL),
  (8013, 'CloseForm',       '关闭',     '16_SysCloseWin.png',     NULL),
  (8014, 'Check',           '审核',     'confirm_16.ico',         14),
  (8015, 'UnCheck',         '取消审核', 'REDO_16.ICO',            15),
  (8016, 'Down',            '终审',     'control_play_16.ico',    16),
  (8017, 'UnDown',          '取消终审', 'control_pause_16.ico',   17),
  (8018, 'SelectAllBill',   '全选',     'Insert.ico',             NULL),
  (8019, 'UnSelectAllBill', '全清',     'Delete.ico',             NULL);

INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES
  (8001, NULL, 8001, 1), (8001, NULL, 8002, 2), (8001, NULL, 8003, 3), (8001, NULL, 8004, 4),
  (8001, NULL, 8005, 5), (8001, NULL, 8006, 6), (8001, NULL, 8007, 7), (8001, NULL, 8008, 8),
  (8001, NULL, 8009, 9), (8001, NULL, 8010, 10), (8001, NULL, 8011, 11), (8001, NULL, 8012, 12),
  (8001, NULL, 8013, 13),
  (8002, NULL, 8014, 1), (8002, NULL, 8015, 2), (8002, NULL, 8007, 3), (8002, NULL, 8018, 4),
  (8002, NULL, 8019, 5), (8002, NULL, 8008, 6), (8002, NULL, 8009, 7), (8002, NULL, 8011, 8),
  (8002, NULL, 8012, 9), (8002, NULL, 8013, 10),
  (8003, NULL, 8016, 1), (8003, NULL, 8017, 2), (8003, NULL, 8007, 3), (8003, NULL, 8018, 4),
  (8003, NULL, 8019, 5), (8003, NULL, 8008, 6), (8003, NULL, 8009, 7), (8003, NULL, 8011, 8),
  (8003, NULL, 8012, 9), (8003, NULL, 8013, 10),
  (8004, NULL, 8007, 1), (8004, NULL, 8018, 2), (8004, NULL, 8019, 3), (8004, NULL, 8008, 4),
  (8004, NULL, 8009, 5), (8004, NULL, 8011, 6), (8004, NULL, 8012, 7), (8004, NULL, 8013, 8);

-- The user may work on every account set through the revenue menus.
INSERT INTO T_CADATARIGHT (USERID, MENUID, ELEMENTCODE, ITEMID) VALUES
  (1, 8001, 'SFACCOUNT', 0), (1, 8002, 'SFACCOUNT', 0), (1, 8003, 'SFACCOUNT', 0), (1, 8004, 'SFACCOUNT', 0);

-- The revenue voucher's merge definition ('00', its default): lines marked to merge share the
-- target of the lines with the same account set and revenue kind.
INSERT INTO T_VMMERGEDEFINE (MERGEID, MERGECODE, VOUCHERID) VALUES (8001, '00', 101);
INSERT INTO T_VMMERGEPOLICY (VOUCHERID, MERGEID, COLUMNID) VALUES (101, 8001, 102), (101, 8001, 8004);

-- =============================================================================================
-- Balance bills and pay info. Ids 10000-10999.
-- Menus BAL (entry), BALCHK (audit), BALFIN (final approval), BALQRY (query) on the balance
-- voucher 103 (030907) and its workflow 3 (actions 31 add .. 37 revoke final approval);
-- PAYINFO: the pay info of the outgo lines (voucher 106, 070204).
-- =============================================================================================
-- The balance bill's columns the screens look up (GetFieldVColNo): the keys, the target, the
-- maker; its account set shows as [code]name through the account sets' key column.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, SOURCECOLUMNID, USELEVEL, ORDERNO) VALUES
  (10001, 3, 'BILLID',    '单据ID', 'N', '9', '', NULL, 0, 6),
  (10002, 3, 'BALANCEID', '明细ID', 'N', '9', '', NULL, 0, 7),
  (10003, 3, 'CCID',      '指标',   'N', '9', '', NULL, 0, 8),
  (10004, 3, 'MAKEPER',   '制单人', 'S', '',  '', NULL, 0, 9);
UPDATE T_DICTABLECOLUMN SET SOURCECOLUMNID = 7001 WHERE COLUMNID = 302;

-- Main grid: number, account set, date, digest, then the maker and the (hidden) bill id.
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (103, 10004, 5, 0, 0, 80, 1, 0, 0),
  (103, 10001, 6, 0, 0, 0,  1, 0, 0);
-- Detail grid: the amount carried (entered), the target and its available balance (CURBAL is no
-- column of the table: the screen fills it from the ledger), the line and bill ids.
INSERT INTO T_VMVOUCHERDETAILCFG (VOUCHERID, COLUMNID, ORDERNO, FCOLCODE, INPUTSTYLE, SHOWSTYLE, ISREADONLY) VALUES
  (103, 10003, 2, 'CCID',      0, 0, 1),
  (103, -1,    3, 'CURBAL',    0, 0, 1),
  (103, 10002, 4, 'BALANCEID', 0, 0, 1),
  (103, 10001, 5, 'BILLID',    0, 0, 1);

-- Three more targets (737, account set as the outgo section made it) with available balances at phrase 60:
-- two of the city's account set, one of the county's.
INSERT INTO T_MABALANCE (CTRLID, CCID, PHRASECODE, ORIGINALBAL, ENDBAL, CURBAL, SFACCOUNT) VALUES
  (10001, 10001, 60, 5000.00, 1000.00, 4000.00, 1),
  (10002, 10002, 60, 2000.00, 0.00,    2000.00, 1),
  (10003, 10003, 60, 800.00,  300.00,  500.00,  2);

-- The outgo lines the pay info records against (070204 on T_SFOUTGO, its columns as the outgo section made
-- them): number, amount, account set, digest, target, line and bill ids.
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (106, 202,  3, 1, 3, 120, 1, 0, 0),
  (106, 205,  4, 0, 0, 200, 1, 0, 0),
  (106, 9003, 5, 0, 0, 80,  1, 0, 0),
  (106, 9002, 6, 0, 0, 80,  1, 0, 0),
  (106, 9001, 7, 0, 0, 0,   1, 0, 0);

-- The menus. The entry menu (Para2 not CHECK) keeps column 0 for the id of the action a row is
-- being added or modified for; the others tick their rows there.
INSERT INTO T_PTMENU (MENUID, MENUCODE, MENUNAME, FORMCLASS, BILLTYPEID, ACFUNCTIONID, PARA1, PARA2, PARA3, PARA4) VALUES
  (10001, 'BAL',     '收支余单录入',     'LANDANEX.SF.UI.BILL.BillBalanceForm',   103, NULL, 'BillBalanceActionUIC', 'NEW',   NULL, NULL),
  (10002, 'BALCHK',  '收支余单审核',     'LANDANEX.SF.UI.BILL.BillBalanceForm',   103, NULL, 'BillBalanceActionUIC', 'CHECK', NULL, NULL),
  (10003, 'BALFIN',  '收支余单终审',     'LANDANEX.SF.UI.BILL.BillBalanceForm',   103, NULL, 'BillBalanceActionUIC', 'CHECK', NULL, NULL),
  (10004, 'BALQRY',  '收支余单查询',     'LANDANEX.SF.UI.BILL.BillBalanceForm',   103, NULL, 'BillBalanceQueryUIC',  'CHECK', NULL, NULL),
  (10005, 'PAYINFO', '补充专户支出信息', 'LANDANEX.SF.UI.PayInfo.PayInfoForm',    106, NULL, NULL, NULL, NULL, NULL);

-- Each balance menu's workflow and the action it performs (the list it shows: all bills for the
-- entry, those waiting for / done by the check or the final approval; the query chooses).
INSERT INTO T_WFMENU (MENUID, WFDESCID, ACTIONDESCID) VALUES
  (10001, 3, 31),
  (10002, 3, 34),
  (10003, 3, 36),
  (10004, 3, NULL);

-- The buttons: workflow actions keyed by act, the others by the controller's method.
INSERT INTO T_CABUTTON (BUTTONID, BUTTONKEY, CAPTION, IMAGEKEY, ACTIONDESCID) VALUES
  (10001, 'Add',                 '新增',     '16_EdtAddRow.png',      31),
  (10002, 'Modi',                '修改',     '16_EditModify.PNG',     32),
  (10003, 'Del',                 '删除',     '16_Edtdel.png',         33),
  (10004, 'Check',               '审核',     'confirm_16.ico',        34),
  (10005, 'UnCheck',             '取消审核', 'REDO_16.ICO',           35),
  (10006, 'Down',                '终审',     'confirm_16.ico',        36),
  (10007, 'UnDown',              '取消终审', 'REDO_16.ICO',           37),
  (10010, 'SaveBill',            '保存',     '16_EdtSave.png',        NULL),
  (10011, 'Cancel',              '取消',     '16_EdtUndo.png',        NULL),
  (10012, 'QueryBill',           '查询',     '16_EdtFind.png',        NULL),
  (10013, 'SelectSourceVoucher', '选择指标', '16_EdtImport.png',      NULL),
  (10014, 'AddSourceVoucher',    '复制加行', 'Insert.ico',            NULL),
  (10015, 'DeleteBudget',        '删行',     'Delete.ico',            NULL),
  (10016, 'GetBillHistory',      '历史',     '16_EdtTrace.png',       NULL),
  (10017, 'SelectAllBill',       '全选',     '16_EdtAddRow.png',      NULL),
  (10018, 'UnSelectAllBill',     '全清',     '16_EdtZero.png',        NULL),
  (10019, 'SaveExcelFile',       '导出',     '16_SysExport.PNG',      NULL),
  (10020, 'SavePayInfoUI',       '支出信息', '16_EdtFind.png',        NULL),
  (10021, 'CloseForm',           '关闭',     '16_SysCloseWin.png',    NULL);
INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES
  (10001, NULL, 10012, 1), (10001, NULL, 10001, 2), (10001, NULL, 10002, 3), (10001, NULL, 10003, 4),
  (10001, NULL, 10010, 5), (10001, NULL, 10011, 6), (10001, NULL, 10013, 7), (10001, NULL, 10014, 8),
  (10001, NULL, 10015, 9), (10001, NULL, 10016, 10), (10001, NULL, 10019, 11), (10001, NULL, 10020, 12),
  (10001, NULL, 10021, 13),
  (10002, NULL, 10012, 1), (10002, NULL, 10004, 2), (10002, NULL, 10005, 3), (10002, NULL, 10017, 4),
  (10002, NULL, 10018, 5), (10002, NULL, 10016, 6), (10002, NULL, 10019, 7), (10002, NULL, 10020, 8),
  (10002, NULL, 10021, 9),
  (10003, NULL, 10012, 1), (10003, NULL, 10006, 2), (10003, NULL, 10007, 3), (10003, NULL, 10017, 4),
  (10003, NULL, 10018, 5), (10003, NULL, 10016, 6), (10003, NULL, 10019, 7), (10003, NULL, 10020, 8),
  (10003, NULL, 10021, 9),
  (10004, NULL, 10012, 1), (10004, NULL, 10016, 2), (10004, NULL, 10019, 3), (10004, NULL, 10020, 4),
  (10004, NULL, 10021, 5);

-- The seeded user works on both account sets through every menu of this section.
INSERT INTO T_CADATARIGHT (USERID, MENUID, ELEMENTCODE, ITEMID)
  SELECT 1, m.MENUID, 'SFACCOUNT', a.ITEMID FROM T_PTMENU m, T_DICSFACCOUNTITEM a
  WHERE m.MENUID BETWEEN 10001 AND 10005 AND a.ITEMID IN (1, 2);

-- Finished outgo bills with their lines, for the pay info: bill 10001 (two lines, city) and bill
-- 10002 (one line, county). Numbered in a past month so serial numbers drawn now don't meet them.
INSERT INTO T_SFOUTGO (OUTGOID, BILLID, BILLSEQ, BILLSEQNO, VOUCHERID, SFACCOUNT, CCID, BILLNO, BILLGENTYPE, BUSSIDATE, AMT, DIGEST,
                       MAKEDATE, MAKEPER, BILLSTATUS, BDGYEAR) VALUES
  (10001, 10001, 10001, '10001', 102, 1, 10001, '市付2026100001号', 0, '2026-10-20', 500.00, '设备购置', '2026-10-20', '系统管理员', 2, '2026'),
  (10002, 10001, 10002, '10002', 102, 1, 10002, '市付2026100001号', 0, '2026-10-20', 300.00, '差旅费',   '2026-10-20', '系统管理员', 2, '2026'),
  (10003, 10002, 10003, '10003', 102, 2, 10003, '县付2026100001号', 0, '2026-10-21', 120.00, '办公用品', '2026-10-21', '系统管理员', 2, '2026');
INSERT INTO T_WFDTO (BILLID, WFDESCID, STATUS, OWNERID, CALLERID, CREATEDATE, UPDATEDATE) VALUES
  (10001, 2, 2, 1, 1, '2026-10-20 09:00:00', '2026-10-22 09:00:00'),
  (10002, 2, 2, 1, 1, '2026-10-21 09:00:00', '2026-10-22 09:00:00');

-- A balance bill waiting for its check that changes the payments of outgo bill 10001: it shares
-- that bill's id, so its pay info (PayInfoForm(BILLID)) lists that bill's outgo lines.
INSERT INTO T_SFBALANCE (BALANCEID, BILLID, BILLSEQ, BILLSEQNO, VOUCHERID, SFACCOUNT, CCID, BILLNO, BILLGENTYPE, BUSSIDATE, AMT, DIGEST,
                         MAKEDATE, MAKEPER, BILLSTATUS, BDGYEAR) VALUES
  (10001, 10001, 10001, '10001', 103, 1, 10001, '市余2026100001号', 0, '2026-10-25', 200.00, '设备购置结余', '2026-10-25', '系统管理员', 0, '2026');
INSERT INTO T_WFDTO (BILLID, WFDESCID, STATUS, OWNERID, CALLERID, CREATEDATE, UPDATEDATE) VALUES
  (10001, 3, 0, 1, 1, '2026-10-25 09:00:00', '2026-10-25 09:00:00');

-- =============================================================================================
-- Plan vouchers (指标转入专户单) with budget-target picking and their linked revenue
-- bills, from their menus PLAN, PLANCHK, PLANFIN and PLANQRY
-- =============================================================================================
-- The revenue bills the plan screen makes are revenue bills (voucher 101) that carry a source
-- (ELEMENT10 item 0202), a merge flag (ISMERGE 0/1), an item type and the CCID they post under. The
-- revenue section brings the same elements, columns and merge definition; each row below is
-- added only when no section has it already.
INSERT INTO T_DICELEMENT (ELEMENTCODE, ELEMENTNAME, TABLEID)
  SELECT e.ELEMENTCODE, e.ELEMENTNAME, 12 FROM
    (SELECT 'ELEMENT10' AS ELEMENTCODE, '收入类别' AS ELEMENTNAME FROM DUAL UNION ALL
     SELECT 'ISMERGE', '是否合并' FROM DUAL) e
  WHERE NOT EXISTS (SELECT 1 FROM T_DICELEMENT d WHERE d.ELEMENTCODE = e.ELEMENTCODE);
INSERT INTO T_DICENUMITEM (ITEMID, ELEMENTCODE, ITEMCODE, ITEMNAME, LEVELNO)
  SELECT i.ITEMID, i.ELEMENTCODE, i.ITEMCODE, i.ITEMNAME, 1 FROM
    (SELECT 12001 AS ITEMID, 'ELEMENT10' AS ELEMENTCODE, '0202' AS ITEMCODE, '指标转入收入' AS ITEMNAME FROM DUAL UNION ALL
     SELECT 12002, 'ISMERGE', '0', '不合并' FROM DUAL UNION ALL
     SELECT 12003, 'ISMERGE', '1', '合并' FROM DUAL) i
  WHERE EXISTS (SELECT 1 FROM T_DICELEMENT d WHERE d.ELEMENTCODE = i.ELEMENTCODE AND d.TABLEID = 12)
    AND NOT EXISTS (SELECT 1 FROM T_DICENUMITEM x WHERE x.ELEMENTCODE = i.ELEMENTCODE AND x.ITEMCODE = i.ITEMCODE);

-- The revenue bill's columns the plan screen's income grid looks up; an element column points at
-- the key column of its element's item table.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, SOURCECOLUMNID, USELEVEL, ORDERNO)
  SELECT c.COLUMNID, 1, c.COLUMNCODE, c.COLUMNNAME, 'N', '9', c.SOURCEELEMENT,
    (SELECT MIN(k.COLUMNID) FROM T_DICTABLECOLUMN k, T_DICELEMENT e, T_DICTABLE t
      WHERE e.ELEMENTCODE = c.SOURCEELEMENT AND t.TABLEID = e.TABLEID AND k.TABLEID = t.TABLEID AND k.COLUMNCODE = t.KEYCOLUMN),
    c.USELEVEL, c.ORDERNO FROM
    (SELECT 12002 AS COLUMNID, 'CCID' AS COLUMNCODE, '指标' AS COLUMNNAME, '' AS SOURCEELEMENT, 0 AS USELEVEL, 9 AS ORDERNO FROM DUAL UNION ALL
     SELECT 12003, 'ISMERGE',    '是否合并', 'ISMERGE',    1, 10 FROM DUAL UNION ALL
     SELECT 12004, 'E10',        '收入类别', 'ELEMENT10',  1, 11 FROM DUAL UNION ALL
     SELECT 12005, 'SFITEMTYPE', '项目类型', 'SFITEMTYPE', 1, 12 FROM DUAL) c
  WHERE NOT EXISTS (SELECT 1 FROM T_DICTABLECOLUMN x WHERE x.TABLEID = 1 AND x.COLUMNCODE = c.COLUMNCODE);
UPDATE T_DICTABLECOLUMN SET SOURCECOLUMNID = 13020 WHERE COLUMNID = 103 AND SOURCECOLUMNID IS NULL;
-- The plan screen writes a revenue row's element columns into the bill's integer fields as item
-- ids, which a column says by its format 9 (the id format).
UPDATE T_DICTABLECOLUMN SET CODEFORMAT = '9'
  WHERE TABLEID = 1 AND COLUMNCODE IN ('SFACCOUNT', 'BILLGENTYPE', 'ISMERGE', 'E10', 'SFITEMTYPE');
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE)
  SELECT 101, x.COLUMNID, s.ORDERNO, s.INPUTSTYLE, s.SHOWSTYLE, s.SHOWWIDTH, s.ISREADONLY, 0, 0 FROM
    (SELECT 'SFITEMTYPE' AS COLUMNCODE, 9 AS ORDERNO, 1 AS INPUTSTYLE, 3 AS SHOWSTYLE, 110 AS SHOWWIDTH, 0 AS ISREADONLY FROM DUAL UNION ALL
     SELECT 'ISMERGE', 10, 1, 2, 70,  0 FROM DUAL UNION ALL
     SELECT 'E10',     11, 1, 2, 120, 1 FROM DUAL UNION ALL
     SELECT 'CCID',    12, 0, 0, 0,   1 FROM DUAL) s, T_DICTABLECOLUMN x
  WHERE x.TABLEID = 1 AND x.COLUMNCODE = s.COLUMNCODE
    AND NOT EXISTS (SELECT 1 FROM T_VMVOUCHERMAINSHOW m WHERE m.VOUCHERID = 101 AND m.COLUMNID = x.COLUMNID);

-- A merged revenue bill shares the CCID of the posted records of its account set (merge '00').
INSERT INTO T_VMMERGEDEFINE (MERGEID, MERGECODE, VOUCHERID)
  SELECT 12001, '00', 101 FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM T_VMMERGEDEFINE d WHERE d.VOUCHERID = 101 AND d.MERGECODE = '00');
INSERT INTO T_VMMERGEPOLICY (VOUCHERID, MERGEID, COLUMNID)
  SELECT 101, 12001, 102 FROM DUAL WHERE EXISTS (SELECT 1 FROM T_VMMERGEDEFINE d WHERE d.MERGEID = 12001);

-- The pay type the target picker asks for (item 01).
INSERT INTO T_DICELEMENT (ELEMENTCODE, ELEMENTNAME, TABLEID) VALUES ('PAYTYPE', '支付方式', 12);
INSERT INTO T_DICENUMITEM (ITEMID, ELEMENTCODE, ITEMCODE, ITEMNAME, LEVELNO) VALUES
  (12004, 'PAYTYPE', '01', '直接支付', 1),
  (12005, 'PAYTYPE', '02', '授权支付', 1);

-- The plan's keys and digest. Its main grid is one row a plan (number, digest; keys hidden); its
-- detail grid one row a budget target picked: the target, its balances as they stand now (shown,
-- not stored) and the amount planned.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, USELEVEL, ORDERNO) VALUES
  (12011, 6, 'PLANID',     '计划ID',   'N', '9', '', 0, 4),
  (12012, 6, 'BILLID',     '单据ID',   'N', '9', '', 0, 5),
  (12013, 6, 'BILLSEQ',    '单据序号', 'N', '9', '', 0, 6),
  (12014, 6, 'FROMCTRLID', '指标号',   'N', '9', '', 0, 7),
  (12015, 6, 'DIGEST',     '摘要',     'S', '',  '', 0, 8);
-- A plan line's CCID is an id (format 9): the detail grid's sum row leaves it out.
UPDATE T_DICTABLECOLUMN SET CODEFORMAT = '9' WHERE COLUMNID = 602;
DELETE FROM T_VMVOUCHERMAINSHOW WHERE VOUCHERID = 105 AND COLUMNID IN (602, 603);
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (105, 12015, 2, 0, 0, 200, 0, 0, 0),
  (105, 12011, 3, 0, 0, 0,   1, 0, 0),
  (105, 12012, 4, 0, 0, 0,   1, 0, 0);
INSERT INTO T_VMVOUCHERDETAILCFG (VOUCHERID, COLUMNID, ORDERNO, FCOLCODE, INPUTSTYLE, SHOWSTYLE, ISREADONLY) VALUES
  (105, 602,   1, 'CCID',        0, 0, 1),
  (105, 12014, 2, 'FROMCTRLID',  0, 0, 1),
  (105, -1,    3, 'ORIGINALBAL', 0, 0, 1),
  (105, -1,    4, 'ENDBAL',      0, 0, 1),
  (105, -1,    5, 'CURBAL',      0, 0, 1),
  (105, 603,   6, 'AMT',         0, 0, 0),
  (105, 12011, 7, 'PLANID',      0, 0, 1),
  (105, 12012, 8, 'BILLID',      0, 0, 1),
  (105, 12013, 9, 'BILLSEQ',     0, 0, 1);

-- The targets a plan picks from (Para2): voucher 12001 over the target balances, keyed by CTRLID.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, SOURCECOLUMNID, USELEVEL, ORDERNO) VALUES
  (12021, 7, 'CTRLID',  '指标号',   'N', '9', '',        NULL,  0, 0),
  (12022, 7, 'ENDBAL',  '已用数',   'N', '',  '',        NULL,  0, 5),
  (12023, 7, 'PAYTYPE', '支付方式', 'N', '9', 'PAYTYPE', 13020, 1, 6);
INSERT INTO T_VMVOUCHERDEFINE (VOUCHERID, VOUCHERCODE, VOUCHERNAME, VOUCHERCAPTION, VOUCHERMAINTABLE, VOUCHERDETAILTABLE, VOUCHERSTYLE) VALUES
  (12001, '0737PL', '转入专户可选指标', '转入专户可选指标', 7, 0, 0);
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (12001, 12021, 1, 0, 0, 70,  1, 0, 0),
  (12001, 701,   2, 0, 0, 70,  1, 0, 0),
  (12001, 703,   3, 0, 0, 100, 1, 0, 0),
  (12001, 12022, 4, 0, 0, 100, 1, 0, 0),
  (12001, 704,   5, 0, 0, 100, 1, 0, 0);

-- Plans spend what finished revenue bills granted (phrase code 60).
INSERT INTO T_WFPRE (WFDESCID, PREWFDESCID) VALUES (5, 1);

-- Budget targets under phrase code 60: two with money left, one used up (the picker leaves it out
-- while 有可用金额 is ticked), one paid another way (never offered). CTRLID = CCID.
INSERT INTO T_MABALANCE (CTRLID, CCID, PHRASECODE, ORIGINALBAL, ENDBAL, CURBAL, PAYTYPE) VALUES
  (12001, 12001, 60, 50000.00, 0.00,     50000.00, 12004),
  (12002, 12002, 60, 30000.00, 10000.00, 20000.00, 12004),
  (12003, 12003, 60, 8000.00,  8000.00,  0.00,     12004),
  (12004, 12004, 60, 9000.00,  0.00,     9000.00,  12005);

-- The menus: PLAN makes, modifies and deletes plans; PLANCHK (Para1 2) checks and unchecks them;
-- PLANFIN (Para1 3) gives and revokes the final approval, finalising and un-finalising their revenue
-- bills; PLANQRY (Para1 4) queries them by status, date and user. Para2: the target voucher; Para3:
-- the revenue bill voucher (101); Para4: the income grid's menu set # the revenue workflow (1) #
-- its add, modify and delete actions # check*final # unfinal*uncheck.
INSERT INTO T_PTMENU (MENUID, MENUCODE, MENUNAME, FORMCLASS, BILLTYPEID, ACFUNCTIONID, PARA1, PARA2, PARA3, PARA4) VALUES
  (12001, 'PLAN',    '指标转入专户',     'LANDANEX.SF.UI.SFPL.Forms.SFPLManaForm', 105, NULL, 'SFPLManaWFActionUIC', '12001', '101', '12001#1#11#12#13#14*16#17*15'),
  (12002, 'PLANCHK', '指标转入专户审核', 'LANDANEX.SF.UI.SFPL.Forms.SFPLManaForm', 105, NULL, '2',                   '12001', '101', '12001#1#11#12#13#14*16#17*15'),
  (12003, 'PLANFIN', '指标转入专户终审', 'LANDANEX.SF.UI.SFPL.Forms.SFPLManaForm', 105, NULL, '3',                   '12001', '101', '12001#1#11#12#13#14*16#17*15'),
  (12004, 'PLANQRY', '指标转入专户查询', 'LANDANEX.SF.UI.SFPL.Forms.SFPLManaForm', 105, NULL, '4',                   '12001', '101', '12001#1#11#12#13#14*16#17*15');
INSERT INTO T_WFMENU (MENUID, WFDESCID, ACTIONDESCID) VALUES
  (12001, 5, 51),
  (12002, 5, 54),
  (12003, 5, 56),
  (12004, 5, NULL);

-- Their buttons: the workflow's actions by act name, the action controller's methods by name.
INSERT INTO T_CABUTTON (BUTTONID, BUTTONKEY, CAPTION, IMAGEKEY, ACTIONDESCID) VALUES
  (12001, 'Query',          '查询',     'search_16.ico',  NULL),
  (12002, 'Add',            '新增',     'ADD_16.ICO',     51),
  (12003, 'Modi',           '修改',     'EDIT_16.ICO',    52),
  (12004, 'Del',            '删除',     'delete_16.ico',  53),
  (12005, 'SaveVoucher',    '保存',     'SAVE_16.ICO',    NULL),
  (12006, 'Cancel',         '取消',     'cancel_16.ico',  NULL),
  (12007, 'GetBillHistory', '历史',     'history_16.ico', NULL),
  (12008, 'Check',          '审核',     'confirm_16.ico', 54),
  (12009, 'UnCheck',        '取消审核', 'UNDO_16.ICO',    55),
  (12010, 'Down',           '终审',     'confirm_16.ico', 56),
  (12011, 'UnDown',         '取消终审', 'UNDO_16.ICO',    57),
  (12012, 'QueryBill',      '查询',     'search_16.ico',  NULL);
INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES
  (12001, NULL, 12001, 1), (12001, NULL, 12002, 2), (12001, NULL, 12003, 3), (12001, NULL, 12004, 4),
  (12001, NULL, 12005, 5), (12001, NULL, 12006, 6), (12001, NULL, 12007, 7),
  (12002, NULL, 12001, 1), (12002, NULL, 12008, 2), (12002, NULL, 12009, 3), (12002, NULL, 12007, 4),
  (12003, NULL, 12001, 1), (12003, NULL, 12010, 2), (12003, NULL, 12011, 3), (12003, NULL, 12007, 4),
  (12004, NULL, 12012, 1), (12004, NULL, 12007, 2);

-- Pay vouchers summed from finished outgo lines, their print schemes
-- and the bill screens' report templates. Ids 11000-11999.
-- =============================================================================================
-- Tables of the elements the screens show or pick from: budget agencies, paying banks.
INSERT INTO T_DICTABLE (TABLEID, TABLECODE, TABLENAME, KEYCOLUMN, CODECOLUMN, NAMECOLUMN) VALUES
  (11003, 'T_DICBASEUNIT', '预算单位', 'ITEMID', 'ITEMCODE', 'ITEMNAME'),
  (11004, 'T_DICLIQUBANK', '付款银行', 'ITEMID', 'ITEMCODE', 'ITEMNAME');

INSERT INTO T_DICELEMENT (ELEMENTCODE, ELEMENTNAME, TABLEID) VALUES
  ('BDGAGENCY',        '预算单位', 11003),
  ('LIQUBANK',         '付款银行', 11004),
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

-- Finished outgo bills whose lines the pay vouchers sum (the outgo screen is another section's):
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

-- =============================================================================================
-- Receiving the superior's data through the stand-in remoting server
-- =============================================================================================
-- The superior's server (stubs/Verification/Host, port from its App.config) on this machine.
INSERT INTO T_BCLOCALADDRESS (ADDRESSTYPE, SERVERADDRESS, PORT) VALUES ('SUPER', '127.0.0.1', 9015);

-- This unit's area, by the schema name (empty: no schema prefix): the download asks the superior
-- for the vouchers of area 99010100 (the code's first eight digits).
INSERT INTO T_DMDATAMANAGERINFO (DBNAME, XZQHBM, XZQHMC) VALUES ('', '990101000', '本级');

-- Two revenue item types for the superior's subsidies, each with its special-account item (by the
-- same id, level 2 under the account sets): the superior knows item 04 and not item 05.
INSERT INTO T_DICENUMITEM (ITEMID, ELEMENTCODE, ITEMCODE, ITEMNAME, LEVELNO) VALUES
  (15001, 'SFITEMTYPE', '04', '上级专项补助', 1),
  (15002, 'SFITEMTYPE', '05', '上级其他补助', 1);
INSERT INTO T_DICSFACCOUNTITEM (ITEMID, ITEMCODE, ITEMNAME, LEVELNO) VALUES
  (15001, '04', '上级专项补助', 2),
  (15002, '05', '上级其他补助', 2);

-- 上级补助 on the revenue entry menu: BillRevenueActionUIC.ReceiveSuperUI under the add action.
INSERT INTO T_CABUTTON (BUTTONID, BUTTONKEY, CAPTION, IMAGEKEY, ACTIONDESCID) VALUES
  (15001, 'ReceiveSuperUI', '上级补助', '16_EdtExport.png', 11);
INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES
  (8001, NULL, 15001, 14);

-- The revenue bill's column a received line fills with the superior's bill code it came from
-- (SOURCEBILLCODE), by which a received voucher is not offered again.
INSERT INTO T_DICTABLECOLUMN (COLUMNID, TABLEID, COLUMNCODE, COLUMNNAME, DATATYPE, CODEFORMAT, SOURCEELEMENT, USELEVEL, ORDERNO) VALUES
  (15001, 1, 'SOURCEBILLCODE', '来源单号', 'S', '', '', 0, 13);
-- It follows the bill number, and 生成方式 (BILLGENTYPE) follows the digest, so that the template
-- 模板 writes (an element column as code and name) has the columns the import window's default
-- numbers give: 1 单据编号, 2 来源单号, 3-4 专户账套, 5 业务日期, 6 金额, 7 摘要.
INSERT INTO T_VMVOUCHERMAINSHOW (VOUCHERID, COLUMNID, ORDERNO, INPUTSTYLE, SHOWSTYLE, SHOWWIDTH, ISREADONLY, ISMUSTINPUT, COMPUTETYPE) VALUES
  (101, 15001, 1, 0, 0, 110, 1, 0, 0);

-- The download window's query panel: the account set and the item type of the revenue voucher,
-- each picked from its list there (input style 2; the revenue grid treats 1 and 2 alike).
INSERT INTO T_VMVOUCHERSOURCE (VOUCHERID, COLUMNID, ORDERNO) VALUES
  (101, 102, 1),
  (101, 8006, 2);
UPDATE T_VMVOUCHERMAINSHOW SET INPUTSTYLE = 2 WHERE VOUCHERID = 101 AND COLUMNID IN (102, 8006);

-- Preview and print from the bill screens through BasePrint. Ids 14000-14999.
-- The revenue menus grant Preview/Print already (buttons 8011, 8012); the outgo, balance and plan
-- menus get the same two buttons, routed by BaseForm to their action controller's Preview/Print.
-- =============================================================================================
INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES
  (9001, NULL, 8011, 14),  (9001, NULL, 8012, 15),  (9002, NULL, 8011, 9),   (9002, NULL, 8012, 10),
  (9003, NULL, 8011, 9),   (9003, NULL, 8012, 10),  (9004, NULL, 8011, 5),   (9004, NULL, 8012, 6),
  (10001, NULL, 8011, 14), (10001, NULL, 8012, 15), (10002, NULL, 8011, 10), (10002, NULL, 8012, 11),
  (10003, NULL, 8011, 10), (10003, NULL, 8012, 11), (10004, NULL, 8011, 6),  (10004, NULL, 8012, 7),
  (12001, NULL, 8011, 8),  (12001, NULL, 8012, 9),  (12002, NULL, 8011, 5),  (12002, NULL, 8012, 6),
  (12003, NULL, 8011, 5),  (12003, NULL, 8012, 6),  (12004, NULL, 8011, 3),  (12004, NULL, 8012, 4);

-- The plan voucher's template: the plan screens hand the plan number (not a condition), which the
-- template's queries take as their parameter.
INSERT INTO T_PUBVOUCHERPRINT (VOUCHERPRINTID, VOUCHERID, PRINTTEMPLATE, PARA1, PARA2, MEMO) VALUES
  (14001, 105, 'SF_PLAN', '', '指标转入专户单', '指标转入专户单');
INSERT INTO T_PTREPORT (REPORTCODE, REPORTNAME, MAINSQL, DETAILSQL) VALUES
  ('SF_PLAN', '指标转入专户单',
   'SELECT pm.PLANNO, pm.BILLID, pm.FROMCTRLID, pm.DIGEST, pm.AMT FROM T_SFADJUSTPLVOUCHER pm WHERE pm.PLANNO = ? ORDER BY pm.PLANID',
   'SELECT pm.PLANNO, pm.BILLID, pm.FROMCTRLID, pm.DIGEST, pm.AMT FROM T_SFADJUSTPLVOUCHER pm WHERE pm.PLANNO = ? ORDER BY pm.PLANID');
