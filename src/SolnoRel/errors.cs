/*
 * Defines the exceptions raised by the communication and packet classes: a base type carrying a
 * message, and one subclass per failure (no port, timeout, bad format, bad type), each with a
 * fixed message.
 */
using System;

namespace SolnoRel
{
    // Error exception
    public class error : System.ApplicationException
    {
        public error(string message)
            : base(message)
        {
        }
    }

    // Specific errors
    public class errorNOPORT : error
    {
        public errorNOPORT() : base("Comm port not initialized") { }
    }

    public class errorTIMEOUT : error
    {
        public errorTIMEOUT() : base("Timeout during communication") { }
    }

    public class errorFORMAT : error
    {
        public errorFORMAT() : base("Bad message format") { }
    }

    public class errorBADTYPE : error
    {
        public errorBADTYPE() : base("Bad message type") { }
    }
}
