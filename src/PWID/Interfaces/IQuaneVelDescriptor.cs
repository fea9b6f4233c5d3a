using PWID.Enumerations;

namespace PWID.Interfaces
{
    /// <summary>
    /// Identifies an object of the host: a project node, a window, a control.
    /// </summary>
    public interface IQuaneVelDescriptor
    {
        /// <summary>
        /// Unique id of the object.
        /// </summary>
        string Id { get; }
        /// <summary>
        /// Kind of the object.
        /// </summary>
        QuaneVelEnumObjectTyp ObjectTyp { get; }
        /// <summary>
        /// Version of the object.
        /// </summary>
        string Version { get; }
    }
}
