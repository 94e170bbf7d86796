// Stand-in for the platform's source-link service (LANDANEX.PT.BLL.MC) and its types
// (LANDANEX.PT.Model.MC): which source bill a bill was made from, kept in T_MCSTEPDTO under a link
// step (T_MCSTEPDESC: from one voucher to another).
using System.Collections.Generic;
using System.Data;
using LANDANEX.Common;
using LANDANEX.PT.Model.MC;
using LANDANEX.VM;
using LANDANEX.VM.Model;

namespace LANDANEX.PT.Model.MC
{
    /// <summary>One link: a source bill line to the bill line made from it.</summary>
    public class McStepDTO
    {
        public int McStepDescID { get; set; }
        public int IsAuto { get; set; }
        public string SourceBillNO { get; set; }
        public int SourceBillSeq { get; set; }
        public int SourceCCID { get; set; }
        public string SourceGUID { get; set; }
        public int ToBillID { get; set; }
        public int ToBillSeq { get; set; }
        public int ToCCID { get; set; }
    }

    /// <summary>A link step from one voucher to another.</summary>
    public class McStepDescDTO
    {
        public int ITEMID { get; set; }
    }

    /// <summary>A source row picked to make a bill from: its voucher, key value and CCID.</summary>
    public class MCSOURCEDTO
    {
        public int VOUCHERID { get; set; }
        public int PKVALUE { get; set; }
        public int CCID { get; set; }
    }
}

namespace LANDANEX.PT.BLL.MC
{
    public class MCSOURCEBLL
    {
        /// <summary>The link step from the source voucher to the target voucher, or null.</summary>
        public McStepDescDTO FindMCSTEPDESCDTO(int fromVoucherId, int toVoucherId)
        {
            DataTable rows = PlatformData.Query("SELECT ITEMID FROM " + PlatformData.T("T_MCSTEPDESC") + " WHERE FROMVOUCHERID = ? AND TOVOUCHERID = ?", fromVoucherId, toVoucherId);
            return rows.Rows.Count == 0 ? null : new McStepDescDTO { ITEMID = PlatformData.Int(rows.Rows[0], "ITEMID") };
        }

        /// <summary>The link step from the voucher with that code to the target voucher, or null.</summary>
        public McStepDescDTO FindMCSTEPDESCDTO(string fromVoucherCode, int toVoucherId)
        {
            VmVoucherDefine from = VMServiceFactory.GetVMService().GetSingleVoucherDefineByCode(fromVoucherCode);
            return from == null ? null : FindMCSTEPDESCDTO(from.VoucherID, toVoucherId);
        }

        public void SaveMcStepDTO(List<McStepDTO> links)
        {
            foreach (McStepDTO link in links)
                PlatformData.Execute("INSERT INTO " + PlatformData.T("T_MCSTEPDTO") + " (ITEMID, MCSTEPDESCID, ISAUTO, SOURCEBILLNO, SOURCEBILLSEQ, SOURCECCID, SOURCEGUID, TOBILLID, TOBILLSEQ, TOCCID) " +
                    "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", PlatformData.NextVal("S_MCSTEPDTO"), link.McStepDescID, link.IsAuto, link.SourceBillNO, link.SourceBillSeq,
                    link.SourceCCID, link.SourceGUID, link.ToBillID, link.ToBillSeq, link.ToCCID);
        }

        /// <summary>Deletes the links made to each bill (ToBillID) and CCID (ToCCID).</summary>
        public void DeleteToMcStepDTO(List<McStepDTO> links)
        {
            foreach (McStepDTO link in links)
                PlatformData.Execute("DELETE FROM " + PlatformData.T("T_MCSTEPDTO") + " WHERE TOBILLID = ? AND TOCCID = ?", link.ToBillID, link.ToCCID);
        }

        /// <summary>Deletes the step's links from the source bill with that number.</summary>
        public void DeletMcStepDTObyBillNO(int mcStepDescId, string sourceBillNo)
        {
            PlatformData.Execute("DELETE FROM " + PlatformData.T("T_MCSTEPDTO") + " WHERE MCSTEPDESCID = ? AND SOURCEBILLNO = ?", mcStepDescId, sourceBillNo);
        }
    }
}
