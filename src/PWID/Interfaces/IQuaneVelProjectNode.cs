using System;
using System.Collections.Generic;
using System.Drawing;

using PWID.Enumerations;
using PWID.EventArgs;

namespace PWID.Interfaces
{
    /// <summary>
    /// A node of the host's project tree.
    /// </summary>
    public interface IQuaneVelProjectNode : IQuaneVelDescriptor
    {
        string Caption { get; }
        string Tagname { get; }
        string Address { get; }
        string DeviceName { get; }
        /// <summary>
        /// The nodes above this one; the first is the direct parent.
        /// </summary>
        IList<IQuaneVelProjectNode> Parents { get; }
        Icon Icon { get; }
        QuaneVelEnumNodeOnlineState OnlineState { get; }
        IQuaneVelCatalogueObject CatalogueObject { get; }

        event EventHandler<QuaneVelEventBaseArgs> TagnameEvent;
        event EventHandler<QuaneVelEventBaseArgs> AddressEvent;
        event EventHandler<QuaneVelEventBaseArgs> OnlineStateEvent;
    }
}
