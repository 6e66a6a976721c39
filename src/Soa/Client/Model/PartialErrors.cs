using System;
using System.Collections.Generic;

namespace Teamcenter.Soa.Client.Model
{
    /// <summary>
    /// The failures that a response carries beside its result.
    /// </summary>
    public class PartialErrors
    {
        private List<String> messages = new List<String>();

        /// <summary>
        /// Gets the message of each failure.
        /// </summary>
        public List<String> Messages { get { return messages; } }
    }
}
