-- Stand-in for the superior's database (sf_super), which the remoting host in Host/ answers from:
-- its special-account items, the vouchers it made for its subordinate areas, and their lines.
-- Loaded by db/setup.sh into database sf_super. Amounts are in yuan; dates are text.

CREATE TABLE T_SAACCOUNTITEM (
  ITEMID           NUMBER(9) NOT NULL,
  ITEMCODE         VARCHAR2(50) NOT NULL,
  ITEMNAME         VARCHAR2(100),
  BDGYEAR          VARCHAR2(4) NOT NULL,
  CONSTRAINT PK_SAACCOUNTITEM PRIMARY KEY (ITEMID)
);

-- A voucher is made for one area (XZQHBM, eight digits) on one of the superior's account items.
CREATE TABLE T_SAVOUCHER (
  VOUCHERID        NUMBER(9) NOT NULL,
  BILLCODE         VARCHAR2(50) NOT NULL,
  INNERCODE        VARCHAR2(50),
  MAKEDATE         VARCHAR2(20),
  MAKER            VARCHAR2(50),
  POSTDATE         VARCHAR2(20),
  POSTER           VARCHAR2(50),
  ACCOUNTID        NUMBER(9) NOT NULL,
  XZQHBM           VARCHAR2(20) NOT NULL,
  BDGYEAR          VARCHAR2(4) NOT NULL,
  CONSTRAINT PK_SAVOUCHER PRIMARY KEY (VOUCHERID)
);

-- Its lines: the receiving unit, its bank account, what it is for and the amount; the voucher's
-- total is the sum of its lines.
CREATE TABLE T_SAVOUCHERDETAIL (
  DETAILID         NUMBER(9) NOT NULL,
  VOUCHERID        NUMBER(9) NOT NULL,
  XZQHBM           VARCHAR2(20),
  XZQHMC           VARCHAR2(100),
  AGENCYID         NUMBER(9),
  AGENCYNAME       VARCHAR2(100),
  ACCOUNTID        NUMBER(9),
  BANKNAME         VARCHAR2(100),
  ACCOUNTNO        VARCHAR2(50),
  CONTENT          VARCHAR2(200),
  AMT              NUMBER(16,2) NOT NULL,
  CONSTRAINT PK_SAVOUCHERDETAIL PRIMARY KEY (DETAILID)
);

INSERT INTO T_SAACCOUNTITEM (ITEMID, ITEMCODE, ITEMNAME, BDGYEAR) VALUES
  (15101, '04', '专项补助',   '2026'),
  (15102, '06', '一般性补助', '2026');

-- Three vouchers of 2026 for area 99010100 on item 04, and one each that the query must leave out:
-- another area, another item, another year.
INSERT INTO T_SAVOUCHER (VOUCHERID, BILLCODE, INNERCODE, MAKEDATE, MAKER, POSTDATE, POSTER, ACCOUNTID, XZQHBM, BDGYEAR) VALUES
  (15001, 'SJBZ2026001', 'NB0001', '2026-03-10', '王会计', '2026-03-11', '赵主管', 15101, '99010100', '2026'),
  (15002, 'SJBZ2026002', 'NB0002', '2026-05-20', '王会计', '2026-05-21', '赵主管', 15101, '99010100', '2026'),
  (15003, 'SJBZ2026003', 'NB0003', '2026-08-02', '王会计', '2026-08-03', '赵主管', 15101, '99010100', '2026'),
  (15004, 'SJBZ2026004', 'NB0004', '2026-03-12', '王会计', '2026-03-13', '赵主管', 15101, '99020100', '2026'),
  (15005, 'SJBZ2026005', 'NB0005', '2026-04-01', '王会计', '2026-04-02', '赵主管', 15102, '99010100', '2026'),
  (15006, 'SJBZ2025009', 'NB0009', '2025-11-15', '王会计', '2025-11-16', '赵主管', 15101, '99010100', '2025');

INSERT INTO T_SAVOUCHERDETAIL (DETAILID, VOUCHERID, XZQHBM, XZQHMC, AGENCYID, AGENCYNAME, ACCOUNTID, BANKNAME, ACCOUNTNO, CONTENT, AMT) VALUES
  (15001, 15001, '99010100', '本级', 15201, '本级财政局', 15301, '工商银行营业部', '6222000000000001', '专项补助第一批', 30000.00),
  (15002, 15001, '99010100', '本级', 15202, '本级教育局', 15302, '农业银行营业部', '6228000000000002', '专项补助第一批', 20000.00),
  (15003, 15002, '99010100', '本级', 15201, '本级财政局', 15301, '工商银行营业部', '6222000000000001', '专项补助第二批', 12000.50),
  (15004, 15003, '99010100', '本级', 15201, '本级财政局', 15301, '工商银行营业部', '6222000000000001', '专项补助第三批', 5000.00),
  (15005, 15003, '99010100', '本级', 15203, '本级卫生局', 15303, '建设银行营业部', '6227000000000003', '专项补助第三批', 3000.00),
  (15006, 15004, '99020100', '邻区', 15204, '邻区财政局', 15304, '工商银行营业部', '6222000000000004', '专项补助第一批', 9000.00),
  (15007, 15005, '99010100', '本级', 15201, '本级财政局', 15301, '工商银行营业部', '6222000000000001', '一般性补助',     7000.00),
  (15008, 15006, '99010100', '本级', 15201, '本级财政局', 15301, '工商银行营业部', '6222000000000001', '上年专项补助',   4000.00);
