using System;

using PWID.Interfaces;

namespace PWID.Classes
{
    /// <summary>
    /// One entry of the host's error log.
    /// </summary>
    public class QuaneVelErrorDescriptor
    {
        public QuaneVelErrorDescriptor(IQuaneVelDescriptor source, string description, DateTime timestamp)
        {
            Source = source;
            Description = description;
            TimeStamp = timestamp;
        }

        /// <summary>
        /// The object that reported the error; may be null.
        /// </summary>
        public IQuaneVelDescriptor Source { get; private set; }
        public string Description { get; private set; }
        public DateTime TimeStamp { get; private set; }
    }
}
