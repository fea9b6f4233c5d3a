using System;

namespace PWID.Interfaces
{
    public interface IQuaneVelProjectNode2 : IQuaneVelProjectNode
    {
        /// <summary>
        /// Why the node's device could not be loaded, or null when it loaded.
        /// </summary>
        Exception LoadException { get; }
    }
}
