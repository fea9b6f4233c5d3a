using System.Collections.Generic;

namespace PWID.Interfaces
{
    /// <summary>
    /// The catalogue entry a project node was created from.
    /// </summary>
    public interface IQuaneVelCatalogueObject
    {
        /// <summary>
        /// Protocols that children of this object can be connected with.
        /// </summary>
        IEnumerable<IQuaneVelProtocol> SupportedProtocols { get; }
        /// <summary>
        /// Protocols this object can be connected with.
        /// </summary>
        IEnumerable<IQuaneVelProtocol> RequiredProtocols { get; }
        string Vendor { get; }
    }
}
