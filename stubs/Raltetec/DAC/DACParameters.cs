// Stand-in for the Raltetec tools' DACParameters: the parameters of one statement, bound to its
// `?` markers in the order they were added.
using System.Collections.Generic;
using DDTek.Oracle;

namespace Raltetec.Tools.DAC
{
    public class DACParameters : List<OracleParameter>
    {
    }
}

namespace Raltetec.Tools.DAC.DACException
{
    /// <summary>Thrown when a query that must give a value gives no row.</summary>
    public class DACNoRecordException : System.Exception
    {
        public DACNoRecordException(string message) : base(message) { }
    }
}
