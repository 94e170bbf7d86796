// Stand-in for the superior's remoting server: a console host that serves RemotingVerificationBO at
// tcp://127.0.0.1:<port>/VerificationBO over System.Runtime.Remoting's TcpChannel and answers from
// its own database sf_super. The port is the setting Port (App.config), or the first argument; the
// connection string is the setting Super, or the environment variable SF_SUPER_DB.
using System;
using System.Collections;
using System.Configuration;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace VerificationHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                int port = Convert.ToInt32(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
                string cs = Environment.GetEnvironmentVariable("SF_SUPER_DB");
                if (string.IsNullOrEmpty(cs) && ConfigurationManager.ConnectionStrings["Super"] != null)
                    cs = ConfigurationManager.ConnectionStrings["Super"].ConnectionString;
                if (string.IsNullOrEmpty(cs))
                    throw new ConfigurationErrorsException("No connection string: set connectionStrings 'Super' in App.config or SF_SUPER_DB.");
                SuperVerificationBO.ConnectionString = cs;

                Hashtable props = new Hashtable();
                props["port"] = port;
                props["bindTo"] = "127.0.0.1";
                ChannelServices.RegisterChannel(new TcpChannel(props, null, null), false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(SuperVerificationBO), "VerificationBO", WellKnownObjectMode.SingleCall);
                Console.WriteLine("VerificationBO at tcp://127.0.0.1:" + port + "/VerificationBO");
                Thread.Sleep(Timeout.Infinite);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                return 1;
            }
        }
    }
}
