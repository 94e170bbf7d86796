// Stand-in for the platform's voucher-model service (LANDANEX.VM): voucher definitions by id and by
// code, and their column lists, read from the T_VM* platform tables.
using System.Collections.Generic;
using System.Data;
using LANDANEX.Common;
using LANDANEX.VM.Model;

namespace LANDANEX.VM
{
    public interface IVMService
    {
        /// <summary>The definition, or null when there is none.</summary>
        VmVoucherDefine GetSingleVoucherDefineByID(int voucherId);

        VmVoucherDefine GetSingleVoucherDefineByCode(string voucherCode);

        List<VmVoucherMainShow> GetVoucherMainShow(int voucherId);

        VmVoucherMainShow GetSingleVoucherMainShow(int voucherId, int columnId);

        List<VmVoucherDetailCfg> GetVoucherDetailConfig(int voucherId);

        List<VmVoucherMainSelect> GetVmVoucherMainSelect(int voucherId);

        List<VmVoucherSource> GetVoucherSource(int voucherId);
    }

    public static class VMServiceFactory
    {
        public static IVMService GetVMService()
        {
            return new VMService();
        }
    }

    internal class VMService : IVMService
    {
        public VmVoucherDefine GetSingleVoucherDefineByID(int voucherId)
        {
            return ReadDefine("VOUCHERID", voucherId);
        }

        public VmVoucherDefine GetSingleVoucherDefineByCode(string voucherCode)
        {
            return ReadDefine("VOUCHERCODE", voucherCode);
        }

        private static VmVoucherDefine ReadDefine(string column, object value)
        {
            DataTable rows = PlatformData.Query("SELECT * FROM " + PlatformData.T("T_VMVOUCHERDEFINE") + " WHERE " + column + " = ?", value);
            if (rows.Rows.Count == 0)
                return null;
            DataRow row = rows.Rows[0];
            return new VmVoucherDefine
            {
                VoucherID = PlatformData.Int(row, "VOUCHERID"),
                VoucherCode = PlatformData.Str(row, "VOUCHERCODE"),
                VoucherName = PlatformData.Str(row, "VOUCHERNAME"),
                VoucherCaption = PlatformData.Str(row, "VOUCHERCAPTION"),
                VoucherMainTable = PlatformData.Int(row, "VOUCHERMAINTABLE"),
                VoucherDetailTable = PlatformData.Int(row, "VOUCHERDETAILTABLE"),
                VoucherStyle = PlatformData.Int(row, "VOUCHERSTYLE"),
            };
        }

        public List<VmVoucherMainShow> GetVoucherMainShow(int voucherId)
        {
            List<VmVoucherMainShow> list = new List<VmVoucherMainShow>();
            foreach (DataRow row in Rows("T_VMVOUCHERMAINSHOW", voucherId).Rows)
                list.Add(ToMainShow(row));
            return list;
        }

        public VmVoucherMainShow GetSingleVoucherMainShow(int voucherId, int columnId)
        {
            DataTable rows = PlatformData.Query("SELECT * FROM " + PlatformData.T("T_VMVOUCHERMAINSHOW") + " WHERE VOUCHERID = ? AND COLUMNID = ?", voucherId, columnId);
            return rows.Rows.Count == 0 ? null : ToMainShow(rows.Rows[0]);
        }

        public List<VmVoucherDetailCfg> GetVoucherDetailConfig(int voucherId)
        {
            List<VmVoucherDetailCfg> list = new List<VmVoucherDetailCfg>();
            foreach (DataRow row in Rows("T_VMVOUCHERDETAILCFG", voucherId).Rows)
                list.Add(new VmVoucherDetailCfg
                {
                    ColumnID = PlatformData.Int(row, "COLUMNID"),
                    FColCode = PlatformData.Str(row, "FCOLCODE"),
                    InputStyle = PlatformData.Int(row, "INPUTSTYLE"),
                    ShowStyle = PlatformData.Int(row, "SHOWSTYLE"),
                    IsReadOnly = PlatformData.Int(row, "ISREADONLY"),
                });
            return list;
        }

        public List<VmVoucherMainSelect> GetVmVoucherMainSelect(int voucherId)
        {
            List<VmVoucherMainSelect> list = new List<VmVoucherMainSelect>();
            foreach (DataRow row in Rows("T_VMVOUCHERMAINSELECT", voucherId).Rows)
                list.Add(new VmVoucherMainSelect { ColumnID = PlatformData.Int(row, "COLUMNID") });
            return list;
        }

        public List<VmVoucherSource> GetVoucherSource(int voucherId)
        {
            List<VmVoucherSource> list = new List<VmVoucherSource>();
            foreach (DataRow row in Rows("T_VMVOUCHERSOURCE", voucherId).Rows)
                list.Add(new VmVoucherSource { ColumnID = PlatformData.Int(row, "COLUMNID") });
            return list;
        }

        private static DataTable Rows(string table, int voucherId)
        {
            return PlatformData.Query("SELECT * FROM " + PlatformData.T(table) + " WHERE VOUCHERID = ? ORDER BY ORDERNO, COLUMNID", voucherId);
        }

        private static VmVoucherMainShow ToMainShow(DataRow row)
        {
            return new VmVoucherMainShow
            {
                ColumnID = PlatformData.Int(row, "COLUMNID"),
                InputStyle = PlatformData.Int(row, "INPUTSTYLE"),
                ShowStyle = PlatformData.Int(row, "SHOWSTYLE"),
                ShowWidth = PlatformData.Int(row, "SHOWWIDTH"),
                IsReadOnly = PlatformData.Int(row, "ISREADONLY"),
                IsMustInput = PlatformData.Int(row, "ISMUSTINPUT"),
                COMPUTETYPE = PlatformData.Int(row, "COMPUTETYPE"),
            };
        }
    }
}
