// Stand-in for the DDTek Oracle provider's OracleParameter: a name, a type and a value; the
// stand-in data access (Raltetec.Tools.DAC.DBAccess) binds it by position.
namespace DDTek.Oracle
{
    public enum OracleDbType
    {
        Number,
        Varchar2,
        NVarchar2,
        NVarChar,
        VarChar,
        NClob
    }

    public class OracleParameter
    {
        public OracleParameter(string parameterName, OracleDbType oracleDbType)
        {
            ParameterName = parameterName;
            OracleDbType = oracleDbType;
        }

        public string ParameterName { get; set; }
        public OracleDbType OracleDbType { get; set; }
        public int Size { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public object Value { get; set; }
    }
}
