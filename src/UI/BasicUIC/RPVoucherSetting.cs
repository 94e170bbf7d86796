/*
 * Keeps one user's voucher-purpose choice (source YTLY, custom text, function-item id) and stores
 * it as three application settings whose keys end in the user id. The constructor sets defaults:
 * Custom source, empty text and id -1. LoadVoucherSetting overwrites these from the saved
 * settings, and SaveVoucherSetting writes all three back whatever the source is. The key
 * properties are virtual, so a subclass can point the same load and save logic at other keys.
 */
using System;
using Raltetec.Tools.UtilityLib;
using ApplicationContext = Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// 还款凭证设置类
    /// </summary>
    internal class RPVoucherSetting
    {
        #region 成员变量
        /// <summary>
        /// 当前用户
        /// </summary>
        private string mUserID;
        /// <summary>
        /// 用途来源
        /// </summary>
        private YTLY mYTLY;
        /// <summary>
        /// 自定义用途
        /// </summary>
        private string mCustomYT;
        /// <summary>
        /// 功能项ID
        /// </summary>
        private int mYTGSID;
        #endregion

        #region 成员属性
        /// <summary>
        /// 当前用户
        /// </summary>
        internal string UserID
        {
            get { return this.mUserID; }
        }
        /// <summary>
        /// 用途来源
        /// </summary>
        internal YTLY YTLY
        {
            get
            {
                return this.mYTLY;
            }
            set
            {
                this.mYTLY = value;
            }
        }
        /// <summary>
        /// 自定义用途
        /// </summary>
        internal string CustomYT
        {
            get
            {
                return this.mCustomYT;
            }
            set
            {
                this.mCustomYT = value;
            }
        }
        /// <summary>
        /// 功能项ID
        /// </summary>
        internal int YTGSID
        {
            get
            {
                return this.mYTGSID;
            }
            set
            {
                this.mYTGSID = value;
            }
        }

        /// <summary>
        /// “用途_类型”配置项ID
        /// </summary>
        internal virtual string YTLX_SettingID
        {
            // Keys are per user: for user id "u1" this gives "RP_VS_YTLX_u1".
            get { return "RP_VS_YTLX_" + this.UserID; }
        }
        /// <summary>
        /// “用途_自定义用途”配置项ID
        /// </summary>
        internal virtual string CusotmYT_SettingID
        {
            get { return "RP_VS_YTCustom_" + this.UserID; }
        }
        /// <summary>
        /// “用途_功能项”配置项ID
        /// </summary>
        internal virtual string YTGSID_SettingID
        {
            get { return "RP_VS_YTGSID_" + this.UserID; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        internal RPVoucherSetting(string userID)
        {
            this.mUserID = userID;
            this.mCustomYT = "";
            // These match what LoadVoucherSetting applies when nothing is saved; YTGSID stays -1
            // until a GS setting supplies a value.
            this.mYTLY = YTLY.Custom;
            this.mYTGSID = -1;
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 读取设置
        /// </summary>
        internal virtual void LoadVoucherSetting()
        {
            string strYTLX = ApplicationContext.AppSetting.GetAppSetingByName(this.YTLX_SettingID);
            //若还没有保存设置，则使用默认设置
            if (strYTLX.Length == 0)
            {
                this.YTLY = YTLY.Custom;
                this.CustomYT = "";
                return;
            }
            //根据设置给相关变量赋值
            this.YTLY = (YTLY)Convert.ToInt32(strYTLX);
            if (this.YTLY == YTLY.Custom)
            {
                this.CustomYT = ApplicationContext.AppSetting.GetAppSetingByName(this.CusotmYT_SettingID);
            }
            else if (this.YTLY == YTLY.GS)
            {
                string strGS = ApplicationContext.AppSetting.GetAppSetingByName(this.YTGSID_SettingID);
                // An empty function-item setting leaves YTGSID at its current value, which is -1
                // on a fresh object.
                if (strGS.Length > 0)
                {
                    this.YTGSID = Convert.ToInt32(strGS);
                }
            }
            else
            {
                // For any other source the custom text is cleared and YTGSID keeps its current
                // value.
                this.CustomYT = "";
            }
        }

        /// <summary>
        /// 保存设置信息
        /// </summary>
        internal virtual void SaveVoucherSetting()
        {
            // All three keys are written on every save, so the custom text and function id of a
            // source that is not selected are stored too; Load reads them back only when that
            // source is selected again.
            ApplicationContext.AppSetting.SaveAppSetting(this.YTLX_SettingID, Convert.ToInt32(this.YTLY).ToString());
            ApplicationContext.AppSetting.SaveAppSetting(this.CusotmYT_SettingID, this.CustomYT);
            ApplicationContext.AppSetting.SaveAppSetting(this.YTGSID_SettingID, this.YTGSID.ToString());
        }
        #endregion
    }
}
