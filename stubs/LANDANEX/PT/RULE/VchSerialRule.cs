// Stand-in for the platform's serial-number rules (LANDANEX.PT.RULE.VchSerialRule): numbers made
// from a rule text such as "X收[年月]XXXX号" (prefix "X收", the year-month, a four-place counter,
// suffix "号": X收2026120001号). The counter is kept in T_PTVCHSERIALNO per table, column, filter and
// prefix-period and rises by one per number drawn; rules by voucher kind are in T_PTVCHSERIALRULE.
using System;
using System.Data;
using System.Text.RegularExpressions;
using LANDANEX.Common;
using LANDANEX.PT.RULE.VchSerialRule.BPO;

namespace LANDANEX.PT.RULE.VchSerialRule.BPO
{
    public interface IVchSerialRuleBPO
    {
        /// <summary>
        /// The next number by the rule, counted for the table's column among the rows the filter
        /// names; with save false the number is only looked at and stays for the next caller.
        /// </summary>
        string getSerialNoByRule(string rule, string tableName, string columnName, string filter, bool save);

        /// <summary>The next number by the rule kept for the voucher kind, table and column.</summary>
        string getVchSerialNo(int vchKind, string tableName, string columnName);
    }
}

namespace LANDANEX.PT.RULE.VchSerialRule
{
    public static class VchSerialRuleFactory
    {
        public static IVchSerialRuleBPO CreateVchSerialRuleBPO()
        {
            return new VchSerialRuleBPO();
        }
    }

    internal class VchSerialRuleBPO : IVchSerialRuleBPO
    {
        private static readonly Regex RulePattern = new Regex(@"^(?<prefix>[^\[]*?)(\[(?<period>年月日|年月|年)\])?(?<counter>X+)(?<suffix>[^X]*)$");

        public string getSerialNoByRule(string rule, string tableName, string columnName, string filter, bool save)
        {
            Match match = RulePattern.Match(rule ?? "");
            if (!match.Success)
                throw new ArgumentException("流水号规则无法识别：" + rule);
            string period = "";
            switch (match.Groups["period"].Value)
            {
                case "年": period = DateTime.Now.ToString("yyyy"); break;
                case "年月": period = DateTime.Now.ToString("yyyyMM"); break;
                case "年月日": period = DateTime.Now.ToString("yyyyMMdd"); break;
            }
            string head = match.Groups["prefix"].Value + period;
            int number = save ? Draw(tableName, columnName, filter ?? "", head) : Current(tableName, columnName, filter ?? "", head) + 1;
            return head + number.ToString().PadLeft(match.Groups["counter"].Value.Length, '0') + match.Groups["suffix"].Value;
        }

        public string getVchSerialNo(int vchKind, string tableName, string columnName)
        {
            DataTable rows = PlatformData.Query("SELECT RULETEXT FROM " + PlatformData.T("T_PTVCHSERIALRULE") + " WHERE VCHKIND = ? AND TABLENAME = ? AND COLUMNNAME = ?",
                vchKind, tableName, columnName);
            if (rows.Rows.Count == 0)
                throw new InvalidOperationException(string.Format("没有定义流水号规则：{0} {1}.{2}", vchKind, tableName, columnName));
            return getSerialNoByRule(PlatformData.Str(rows.Rows[0], "RULETEXT"), tableName, columnName, "", true);
        }

        private static int Current(string table, string column, string filter, string head)
        {
            DataTable rows = PlatformData.Query("SELECT CURNO FROM " + PlatformData.T("T_PTVCHSERIALNO") + " WHERE TABLENAME = ? AND COLUMNNAME = ? AND FILTER = ? AND PREFIXPERIOD = ?",
                table, column, filter, head);
            return rows.Rows.Count == 0 ? 0 : PlatformData.Int(rows.Rows[0], "CURNO");
        }

        /// <summary>Raises the counter by one and returns it; the first number of a prefix-period is 1.</summary>
        private static int Draw(string table, string column, string filter, string head)
        {
            string counters = PlatformData.T("T_PTVCHSERIALNO");
            while (true)
            {
                // One statement pair on one connection: the raised value comes back through
                // LAST_INSERT_ID(expr), so two callers never read the same number.
                DataTable raised = PlatformData.Query("UPDATE " + counters + " SET CURNO = LAST_INSERT_ID(CURNO + 1) WHERE TABLENAME = ? AND COLUMNNAME = ? AND FILTER = ? AND PREFIXPERIOD = ?; " +
                    "SELECT LAST_INSERT_ID() AS CURNO, ROW_COUNT() AS RAISED", table, column, filter, head);
                if (PlatformData.Int(raised.Rows[0], "RAISED") > 0)
                    return PlatformData.Int(raised.Rows[0], "CURNO");
                try
                {
                    PlatformData.Execute("INSERT INTO " + counters + " (TABLENAME, COLUMNNAME, FILTER, PREFIXPERIOD, CURNO) VALUES (?, ?, ?, ?, 1)", table, column, filter, head);
                    return 1;
                }
                catch (Exception)
                {
                    // Another caller made the counter first: raise it instead.
                    if (Current(table, column, filter, head) == 0)
                        throw;
                }
            }
        }
    }
}
