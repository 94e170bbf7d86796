// Stand-in for the platform's LANDANEX.Framework.DAL.OraBaseDAO: the base of the module's DAL
// classes (schema prefix, sequence numbers, field reads, transactions), over Raltetec's DBAccess.
using System;
using System.Data;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.Framework.DAL
{
    public abstract class OraBaseDAO
    {
        /// <summary>The schema prefix of every table: empty, or ending in a dot.</summary>
        public string Schema
        {
            get { return AppParameters.Schema; }
        }

        /// <summary>The next value of the sequence.</summary>
        public int GetSNO(string sequenceName)
        {
            return DBAccess.GetInteger(string.Format("SELECT {0}{1}.NEXTVAL FROM DUAL", Schema, sequenceName));
        }

        public int GetIntFieldValue(DataRow row, string fieldName)
        {
            object value = row[fieldName];
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public decimal GetDecimalFieldValue(DataRow row, string fieldName)
        {
            object value = row[fieldName];
            return value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        }

        public void BeginTransaction()
        {
            DBAccess.BeginTransaction();
        }

        public void CommitTranction()
        {
            DBAccess.CommitTransaction();
        }

        public void RollbackTranction()
        {
            DBAccess.RollbackTransaction();
        }
    }
}
