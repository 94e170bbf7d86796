// Stand-in for the Raltetec tools' AppParameters: the application's database schema prefix,
// empty (the connection's database) or a schema name ending in a dot.
namespace Raltetec.Tools.UtilityLib.ApplicationContext
{
    public static class AppParameters
    {
        private static string schema = "";

        public static string Schema
        {
            get { return schema; }
            set { schema = string.IsNullOrEmpty(value) || value.EndsWith(".") ? (value ?? "") : value + "."; }
        }
    }
}
