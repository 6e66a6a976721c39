using System;

namespace Teamcenter.Soa.Exceptions
{
    /// <summary>
    /// Thrown when the environment registry can't give what was asked of it.
    /// </summary>
    public class TSPException : Exception
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        /// <param name="message">What went wrong.</param>
        public TSPException(String message) : base(message)
        {
        }
    }
}
