/*
 * Reads and writes rows of T_SFREALPAYCRED, prefixed with Schema, through DBAccess. Insert takes a
 * new ITEMID from GetSNO, writes it and returns it. Update and Delete then find rows by that
 * ITEMID, while DeleteByccid, DeleteByoutgoid and GetSumAmt act on every row sharing a CCID or
 * OUTGOID. Statements with text values bind them as positional Oracle parameters, so each list is
 * built in the order of its ? marks. The integer-only deletes and the sum put their values
 * straight into the SQL text.
 */
using System;
using System.Data;
using Raltetec.Tools.DAC;
using DDTek.Oracle;

namespace LANDANEX.SF.DAL.TargetPayInfo
{
	/// <summary>
	/// 财政直接支付明细信息表（SFTargetPayInfo）操作类
	/// </summary>
	public class SFTargetPayInfoDAL:SFBaseDAL
	{
		#region "对数据库进行操作"
		/// <summary>
		/// 保存财政直接支付明细信息表（SFTargetPayInfo）公共方法
		/// </summary>
		public int Insert(int outgoid,int ccid,decimal amt,string digest,string reciName,string reciAccount,string reciBankName,string settleType,string payPersion,string payDate,int createUser,string insertDate)
		{
			try
			{
				// The key is fetched before the insert so the same value is written to ITEMID and
				// returned to the caller, who needs it later for Update and Delete.
				int itemid=this.GetSNO("S_SFREALPAYCRED");
				// The ? marks are bound by position, not by name, so the parameters below must be
				// added in this column order, CREATEUSER first and INSERTDATE last.
				string strSql=string.Format(@"Insert Into {0}T_SFREALPAYCRED(CREATEUSER,PAYDATE,PAYPERSON,SETTLETYPE,RECIBANKNAME,RECIACCOUNT,RECINAME,DIGEST,AMT,CCID,OUTGOID,ITEMID,INSERTDATE) Values (?,?,?,?,?,?,?,?,?,?,?,?,?)",this.Schema);
				
				DACParameters paramerters = null;
				OracleParameter para = null;
				
				paramerters = new DACParameters();
				// Precision 9, scale 0 holds a whole number of up to nine digits.
				para = new OracleParameter("@CREATEUSER", OracleDbType.Number);
				para.Size = 22;
				para.Precision = 9;
				para.Scale = 0;
				para.Value =createUser;
				paramerters.Add(para);
				para = new OracleParameter("@PAYDATE", OracleDbType.Varchar2);
				para.Size = 100;
				para.Value =payDate;
				paramerters.Add(para);
				para = new OracleParameter("@PAYPERSON", OracleDbType.Varchar2);
				para.Size = 100;
				para.Value =payPersion;
				paramerters.Add(para);
				para = new OracleParameter("@SETTLETYPE", OracleDbType.Varchar2);
				para.Size = 100;
				para.Value =settleType;
				paramerters.Add(para);
				para = new OracleParameter("@RECIBANKNAME", OracleDbType.Varchar2);
				para.Size = 200;
				para.Value =reciBankName;
				paramerters.Add(para);
				para = new OracleParameter("@RECIACCOUNT", OracleDbType.Varchar2);
				para.Size = 200;
				para.Value =reciAccount;
				paramerters.Add(para);
				para = new OracleParameter("@RECINAME", OracleDbType.Varchar2);
				para.Size = 200;
				para.Value =reciName;
				paramerters.Add(para);
				// DIGEST is bound as NClob here, while ExistCount compares it through a VARCHAR2
				// cast.
				para = new OracleParameter("@DIGEST", OracleDbType.NClob);
				para.Size = 100;
				para.Value =digest;
				paramerters.Add(para);
				para = new OracleParameter("@AMT", OracleDbType.Number);
				para.Size = 22;
				// Precision 15, scale 2 keeps two decimals, with thirteen digits before the point,
				// e.g. 1234.5 is stored as 1234.50.
				para.Precision = 15;
				para.Scale = 2;
				para.Value =amt;
				paramerters.Add(para);
				para = new OracleParameter("@CCID", OracleDbType.Number);
				para.Size = 22;
				para.Precision = 22;
				para.Scale = 0;
				para.Value =ccid;
				paramerters.Add(para);
				para = new OracleParameter("@OUTGOID", OracleDbType.Number);
				para.Size = 22;
				para.Precision = 22;
				para.Scale = 0;
				para.Value =outgoid;
				paramerters.Add(para);
				// ITEMID takes the value from GetSNO above, which is the number returned once the
				// insert succeeds.
				para = new OracleParameter("@ITEMID", OracleDbType.Number);
				para.Size = 22;
				para.Precision = 22;
				para.Scale = 0;
				para.Value =itemid;
				paramerters.Add(para);
				para = new OracleParameter("@INSERTDATE", OracleDbType.Varchar2);
				para.Size = 50;
				para.Value =insertDate;
				paramerters.Add(para);
				// The key is returned only after this statement completes; if it throws, the catch
				// rethrows and no key reaches the caller.
				DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, paramerters, false);
				return itemid;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region "对数据库进行操作"
		/// <summary>
		/// 更新财政直接支付明细信息表（SFTargetPayInfo）公共方法
		/// </summary>
		public void Update(int itemId,int outgoid,int ccid,decimal amt,string digest,string reciName,string reciAccount,string reciBankName,string settleType,string payPersion,string payDate,int createUser)
		{
			try
			{
				// Only nine data columns are set, and the row is found by ITEMID alone, so CCID,
				// OUTGOID and INSERTDATE keep the values written by Insert.
				string strSql=string.Format(@"Update {0}T_SFREALPAYCRED Set CREATEUSER=?,PAYDATE=?,PAYPERSON=?,SETTLETYPE=?,RECIBANKNAME=?,RECIACCOUNT=?,RECINAME=?,DIGEST=?,AMT=? Where ITEMID=?",this.Schema);
				
				DACParameters paramerters = null;
				OracleParameter para = null;
				
				paramerters = new DACParameters();
				para = new OracleParameter("@CREATEUSER", OracleDbType.Number);
				para.Size = 22;
				para.Precision = 9;
				para.Scale = 0;
				para.Value =createUser;
				paramerters.Add(para);
				para = new OracleParameter("@PAYDATE", OracleDbType.Varchar2);
				para.Size = 100;
				para.Value =payDate;
				paramerters.Add(para);
				para = new OracleParameter("@PAYPERSON", OracleDbType.Varchar2);
				para.Size = 100;
				para.Value =payPersion;
				paramerters.Add(para);
				para = new OracleParameter("@SETTLETYPE", OracleDbType.Varchar2);
				para.Size = 100;
				para.Value =settleType;
				paramerters.Add(para);
				para = new OracleParameter("@RECIBANKNAME", OracleDbType.Varchar2);
				para.Size = 200;
				para.Value =reciBankName;
				paramerters.Add(para);
				para = new OracleParameter("@RECIACCOUNT", OracleDbType.Varchar2);
				para.Size = 200;
				para.Value =reciAccount;
				paramerters.Add(para);
				para = new OracleParameter("@RECINAME", OracleDbType.Varchar2);
				para.Size = 200;
				para.Value =reciName;
				paramerters.Add(para);
				para = new OracleParameter("@DIGEST", OracleDbType.NClob);
				para.Size = 100;
				para.Value =digest;
				paramerters.Add(para);
				para = new OracleParameter("@AMT", OracleDbType.Number);
				para.Size = 22;
				para.Precision = 15;
				para.Scale = 2;
				para.Value =amt;
				paramerters.Add(para);
				// This last parameter fills the ITEMID mark in the WHERE clause; its name differs
				// from the column, which has no effect because binding is positional.
				para = new OracleParameter("@WITEMID", OracleDbType.Number);
				para.Size = 22;
				para.Precision = 22;
				para.Scale = 0;
				para.Value =itemId;
				paramerters.Add(para);
				DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, paramerters, false);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	 
		#region "对数据库进行操作"
		/// <summary>
		/// 删除财政直接支付明细信息表（SFTargetPayInfo）公共方法
		/// </summary>
		public void Delete(int itemID,int ccid)
		{
			try
			{
				// ITEMID and CCID must both match, so an ITEMID stored under another CCID is left
				// in place; both values are ints, so the formatted text holds only digits and an
				// optional minus sign.
				string strSql=string.Format(@"Delete From {0}T_SFREALPAYCRED Where ITEMID={1} and ccid={2}",this.Schema,itemID,ccid);
				
				DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, null, false);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region "对数据库进行操作"
		/// <summary>
		/// 删除财政直接支付明细信息表（SFTargetPayInfo）公共方法
		/// </summary>
		public void DeleteByccid(int ccid)
		{
			try
			{
                // Removes every row sharing this CCID; if none match, the table is unchanged.
                string strSql = string.Format(@"Delete From {0}T_SFREALPAYCRED Where   ccid={1}", this.Schema, ccid);
				
				DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, null, false);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
		#region "对数据库进行操作"
		/// <summary>
		/// 删除财政直接支付明细信息表（SFTargetPayInfo）公共方法
		/// </summary>
		public void DeleteByoutgoid(int outgoid)
		{
			try
			{
                // Same as DeleteByccid but keyed on OUTGOID, removing every row that shares it.
                string strSql = string.Format(@"Delete From {0}T_SFREALPAYCRED Where   outgoid={1}", this.Schema, outgoid);
				
				DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, null, false);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	 
		#region "对数据库进行操作"
		/// <summary>
		/// 判断财政直接支付明细信息表（SFTargetPayInfo）统计一致数公共方法
		/// </summary>
		public int ExistCount(int outgoid,int ccid,decimal amt,string digest,string reciName,string reciAccount,string reciBankName,string settleType,string payPersion,string payDate,int createUser)
		{
			// Counts rows equal to the given values in every column except ITEMID and INSERTDATE.
			// DIGEST is cast to VARCHAR2(4000) because Oracle cannot compare LOB columns with =. A
			// row holding NULL in any compared column is never counted, since NULL is never equal
			// under =.
			string strSql=string.Format(@" select count(0) from {0}T_SFREALPAYCRED 
               where CREATEUSER=? and PAYDATE=? and PAYPERSON=? and SETTLETYPE=? and RECIBANKNAME=? and RECIACCOUNT=? and RECINAME=? and CAST(DIGEST AS VARCHAR2(4000))=? and AMT=? and CCID=? and OUTGOID=?",this.Schema);
			
			DACParameters paramerters = null;
			OracleParameter para = null;
			
			paramerters = new DACParameters();
			para = new OracleParameter("@CREATEUSER", OracleDbType.Number);
			para.Size = 22;
			para.Precision = 9;
			para.Scale = 0;
			para.Value =createUser;
			paramerters.Add(para);
			para = new OracleParameter("@PAYDATE", OracleDbType.Varchar2);
			para.Size = 100;
			para.Value =payDate;
			paramerters.Add(para);
			para = new OracleParameter("@PAYPERSON", OracleDbType.Varchar2);
			para.Size = 100;
			para.Value =payPersion;
			paramerters.Add(para);
			para = new OracleParameter("@SETTLETYPE", OracleDbType.Varchar2);
			para.Size = 100;
			para.Value =settleType;
			paramerters.Add(para);
			para = new OracleParameter("@RECIBANKNAME", OracleDbType.Varchar2);
			para.Size = 200;
			para.Value =reciBankName;
			paramerters.Add(para);
			para = new OracleParameter("@RECIACCOUNT", OracleDbType.Varchar2);
			para.Size = 200;
			para.Value =reciAccount;
			paramerters.Add(para);
			para = new OracleParameter("@RECINAME", OracleDbType.Varchar2);
			para.Size = 200;
			para.Value =reciName;
			paramerters.Add(para);
			// DIGEST is bound as Varchar2 to match the cast in the WHERE clause, unlike the NClob
			// binding in Insert.
			para = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
			para.Size = 100;
			para.Value =digest;
			paramerters.Add(para);
			para = new OracleParameter("@AMT", OracleDbType.Number);
			para.Size = 22;
			para.Precision = 15;
			para.Scale = 2;
			para.Value =amt;
			paramerters.Add(para);
			para = new OracleParameter("@CCID", OracleDbType.Number);
			para.Size = 22;
			para.Precision = 22;
			para.Scale = 0;
			para.Value =ccid;
			paramerters.Add(para);
			// OUTGOID is added last to fill the final ? in the WHERE clause.
			para = new OracleParameter("@outgoid", OracleDbType.Number);
			para.Size = 22;
			para.Precision = 22;
			para.Scale = 0;
			para.Value =outgoid;
			paramerters.Add(para);
			
			return DBAccess.GetInteger(strSql, paramerters);
		}
		#endregion

		#region "对数据库进行操作"
		/// <summary>
		/// 查询财政直接支付明细信息表（SFTargetPayInfo）sum金额
		/// </summary>
		public decimal GetSumAmt(int outgoid)
		{
			try
			{
                // nvl turns the NULL that sum gives over no rows into 0, so an OUTGOID with no
                // rows yields 0; e.g. rows of 100.00 and 50.25 give 150.25.
                string strSql = string.Format(@"Select nvl(sum(amt),0) From {0}T_SFREALPAYCRED Where outgoid={1}", this.Schema, outgoid);
				
				return DBAccess.GetDecimal(strSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
		
		/// <summary>
		/// 取出数据库中的当前时间
		/// </summary>
		public string GetCurDateEx()
		{
			try
			{
                // sysdate is the database server's clock rather than the client's, read from the
                // one-row table dual.
                string strSql = string.Format(@"Select sysdate from dual");
				
				return DBAccess.GetString(strSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
