/*
 * Runs one write, read, update, read and delete cycle against a live database for each of the
 * revenue, outgo and balance DALs. It does this through one generic helper that takes each DAL's
 * methods as delegates. Line builds a fully filled bill line from a seed. RoundTrip drives the
 * cycle and checks each read with DalFill.Diff against the table's own columns. The three facts
 * only bind a DAL's methods and its key setter. The finally block deletes the bill even when an
 * assertion fails.
 */
using System;
using System.Collections.Generic;
using LANDANEX.SF.DAL;
using LANDANEX.SF.MODEL.SFBill;
using Xunit;

namespace LANDANEX.SF.Tests.Dal
{
    /// <summary>The revenue, outgo and balance DALs: one line written, read, rewritten, read, deleted.</summary>
    public class BillDalTests
    {
        private static T Line<T>(int seed, int key, int billId, int billSeq, Action<T, int> setKey) where T : SFBillBaseModel, new()
        {
            // Fill numbers every int, decimal and string property in name order from seed+1
            // upward, so the key and bill fields it sets are overwritten just below.
            T dto = DalFill.Fill(new T(), seed);
            setKey(dto, key);
            dto.BILLID = billId;
            dto.BILLSEQ = billSeq;
            // NUMBER(1) columns
            dto.BILLSTATUS = seed % 10 + 1;
            // With seed 100 these four come out 1, 2, 3 and 4, and with seed 200 the same, so the
            // rewrite keeps the status flags equal while the other filled fields change.
            dto.BILLGENTYPE = seed % 10 + 2;
            dto.BILLISHAVEPRINT = seed % 10 + 3;
            dto.SEQISHAVEPRINT = seed % 10 + 4;
            return dto;
        }

        private static void RoundTrip<T>(string table, Func<int> newId, Action<T, int> setKey, Func<T, int> add,
            Func<T, int> update, Func<int, T> queryOne, Func<int, List<T>> queryList, Func<int, int> deleteBill)
            where T : SFBillBaseModel, new()
        {
            // Three separate calls give the line key, the bill id and the bill sequence, which the
            // later queries and the delete look up by.
            int key = newId(), billId = newId(), billSeq = newId();
            try
            {
                T written = Line<T>(100, key, billId, billSeq, setKey);
                Assert.Equal(1, add(written));
                // The line is read back by its bill sequence; Diff compares only properties that
                // are columns of the table, so properties the table lacks are not counted.
                Assert.Empty(DalFill.Diff(written, queryOne(billSeq), table));

                // Seed 200 gives the filled fields new values, so any column Update did not write
                // would show as a difference.
                T changed = Line<T>(200, key, billId, billSeq, setKey);
                Assert.Equal(1, update(changed));
                // Reading by bill id must give exactly one line, so Update changed the row rather
                // than adding another.
                List<T> lines = queryList(billId);
                Assert.Single(lines);
                Assert.Empty(DalFill.Diff(changed, lines[0], table));
            }
            finally
            {
                // The bill is deleted by its bill id even when an assertion above failed.
                deleteBill(billId);
            }
            Assert.Empty(queryList(billId));
            // QueryOne on a missing sequence is expected to return an object with its ids left at
            // zero, not null, so emptiness is checked through BILLID and BILLSEQ.
            T none = queryOne(billSeq);
            Assert.Equal(0, none.BILLID);
            Assert.Equal(0, none.BILLSEQ);
        }

        [Fact]
        public void RevenueLineComesBackAsWritten()
        {
            OraSFRevenueDAL dal = new OraSFRevenueDAL();
            // The setter writes REVENUEID as the key; the other two facts bind their DAL the same
            // way with OUTGOID and BALANCEID.
            RoundTrip<SFRevenueModel>("T_SFREVENUE", dal.SelectNewId, (m, id) => m.REVENUEID = id, dal.Add, dal.Update,
                dal.QueryOne, dal.QuerySFRevenueModelList, dal.DeleteBill);
        }

        [Fact]
        public void OutgoLineComesBackAsWritten()
        {
            OraSFOutgoDAL dal = new OraSFOutgoDAL();
            RoundTrip<SFOutgoModel>("T_SFOUTGO", dal.SelectNewId, (m, id) => m.OUTGOID = id, dal.Add, dal.Update,
                dal.QueryOne, dal.QuerySFOutgoModelList, dal.DeleteBill);
        }

        [Fact]
        public void BalanceLineComesBackAsWritten()
        {
            OraSFBalanceDAL dal = new OraSFBalanceDAL();
            RoundTrip<SFBalanceModel>("T_SFBALANCE", dal.SelectNewId, (m, id) => m.BALANCEID = id, dal.Add, dal.Update,
                dal.QueryOne, dal.QuerySFBalanceModelList, dal.DeleteBill);
        }
    }
}
