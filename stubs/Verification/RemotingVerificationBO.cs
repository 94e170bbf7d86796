// Stand-in for the superior's remoting server's shared contract: the object the module reaches at
// tcp://<address>:<port>/VerificationBO and asks by procedure id ("3" account items, "4" main
// vouchers, "5" detail lines), year and a queue of positional arguments. The server that serves it
// implements Query; the client only holds the proxy.
using System;
using System.Collections;
using System.Data;
using VerificationException;

namespace VerificationObject
{
    public abstract class RemotingVerificationBO : MarshalByRefObject
    {
        /// <summary>Runs the procedure; a failure is handed back in the wrapper's Exp, not thrown.</summary>
        public abstract DataSet Query(string procId, string year, Queue queue, ref VerificationExceptionWrapper wrapper);
    }
}
