using System;
using System.Data;
using System.Text;
using LANDANEX.Framework.DAL;
using Raltetec.Tools.DAC;

namespace LANDANEX.SF.DAL
{
    /// <summary>
    /// 系统基类 
    /// </summary>
    public class SFBaseDAL : OraBaseDAO
    {
        /// <summary>
        /// Records a parameter value on the exception under a key of the form
        /// "ClassFullName.[Method].&lt;paraName&gt;", for example
        /// "LANDANEX.SF.DAL.SomeDao.[SelectDataBySQL].&lt;sql&gt;". Failures are swallowed so that
        /// recording never replaces the original error. This includes a null exception or a key
        /// that is already present in ex.Data.
        /// </summary>
        public void AddExceptionData(SFBaseDAL dao, System.Exception ex, string paraName, object ParaValue)
        {
            try
            {
                // A null dao still produces a key, with an empty class part.
                string classFullName = dao != null ? dao.GetType().FullName : "";
                string funName = ex != null && ex.TargetSite != null ? ex.TargetSite.Name : "";
                string key = string.Format("{0}.[{1}].<{2}>", classFullName, funName, paraName);
                ex.Data.Add(key, ParaValue);
            }
            catch { }
        }

        /// <summary>
        /// 通过SQL查询返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable SelectDataBySQL(string sql)
        {
            try
            {
                return DBAccess.ExecuteDataTable(CommandType.Text, sql);
            }
            catch (Exception ex)
            {
                // The SQL text travels with the exception so the failing statement can be seen by
                // whoever catches it.
                AddExceptionData(this, ex, "sql", sql);
                throw ex;
            }
        }

        /// <summary>
        /// 获取整形
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int GetInteger(string sql)
        {
            return DBAccess.GetInteger(sql);

        }

        /// <summary>
        /// 获取字符串
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string GetString(string sql)
        {
            return DBAccess.GetString(sql);
        }




    }

}
