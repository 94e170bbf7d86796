// Stand-in for the platform's basic-configuration address service (LANDANEX.BC): the superior's
// server address, read from T_BCLOCALADDRESS (the row of type SUPER).
using System.Data;
using LANDANEX.BC.Model;
using LANDANEX.Common;

namespace LANDANEX.BC.Model
{
    public class AddressDTO
    {
        public string ServerAddress { get; set; }

        public int Port { get; set; }
    }
}

namespace LANDANEX.BC.BLL
{
    public class LocalAddBO
    {
        /// <summary>The superior's server address, or null when none is set.</summary>
        public AddressDTO GetSuperAddress()
        {
            DataTable rows = PlatformData.Query("SELECT SERVERADDRESS, PORT FROM " + PlatformData.T("T_BCLOCALADDRESS") + " WHERE ADDRESSTYPE = ?", "SUPER");
            if (rows.Rows.Count == 0)
                return null;
            return new AddressDTO { ServerAddress = PlatformData.Str(rows.Rows[0], "SERVERADDRESS"), Port = PlatformData.Int(rows.Rows[0], "PORT") };
        }
    }
}
