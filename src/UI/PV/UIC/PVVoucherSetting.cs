/*
 * Supplies PV-specific setting keys by overriding three key properties of RPVoucherSetting. Each
 * key combines an "RP_VS_PV_" prefix with UserID, so every user's PV voucher settings are stored
 * under separate keys.
 */
using System.Windows.Forms;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.SF.BLL;

namespace LANDANEX.SF.UI.PV.UIC
{
    class PVVoucherSetting : RPVoucherSetting
    {
        internal override string YTLX_SettingID
        {
            get
            {
                return "RP_VS_PV_YTLX_" + UserID;
            }
        }

        internal override string CusotmYT_SettingID
        {
            get
            {
                return "RP_VS_PV_YTCustom_" + UserID;
            }
        }
        internal override string YTGSID_SettingID
        {
            get
            {
                return "RP_VS_PV_YTGSID_" + UserID;
            }
        }

        public PVVoucherSetting(string userID) : base(userID) { }
    }
}
