/*
 * Creates the SF business objects behind their service interfaces. Each getter returns a new
 * instance on every call, so callers never share one object or its state. The methods are
 * internal, so callers outside this assembly cannot reach them.
 */
using LANDANEX.SF.BLL.SFPL;
using LANDANEX.SF.DAL;
using LANDANEX.PT.RULE.VchSerialRule;
using LANDANEX.SF.BLL.SFRP;

namespace LANDANEX.SF.BLL
{
    public class SFBOFactory
    {

     
        internal static ISFOutGoService GetSFOutGoService()
        {
            return new SFOutGoBO();
        }
        internal static ISFBalanceService GetSFBalanceService()
        {
            return new SFBalanceBO();
        }
        internal static ISFRevenueService GetSFRevenueService()
        {
            return new SFRevenueBO();
        }
        internal static ISFPManageService GetSFPManageService()
        {
            return new SFPManageBO();
        }
        internal static ISFBaseBO GetSFBaseBO()
        {
            return new SFBaseBO();
        }
        internal static IPlanManageService GetSFPLManageService()
        {
            return new PlanManageBO();
        }
    }
}
