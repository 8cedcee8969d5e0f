using System;

namespace Alnenix.Licensing
{
    /// <summary>
    /// Thrown when a registration is refused; field names the part of the request at fault.
    /// </summary>
    public class RegistrationException : Exception
    {
        public RegistrationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public RegistrationException(string message, string field)
            : base(message)
        {
            Data["Field"] = field;
        }
    }
}
