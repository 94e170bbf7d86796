// Stand-in for the superior's remoting server's exception wrapper: carries a failure of a remote
// Query back to the caller, which throws Exp when it is set.
using System;

namespace VerificationException
{
    [Serializable]
    public class VerificationExceptionWrapper
    {
        public Exception Exp { get; set; }
    }
}
