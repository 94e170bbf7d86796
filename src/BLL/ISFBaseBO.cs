/*
 * Public base contract, extended by the plan and pay-voucher service interfaces, for recording
 * exception data and running SQL queries.
 */
using System;
using System.Data;

namespace LANDANEX.SF.BLL
{
    public interface ISFBaseBO
    {
        void AddExceptionData(SFBaseBO bo, Exception ex, string paraName, object ParaValue);
        DataTable FindDataBySQL(string sql);
    }
}
