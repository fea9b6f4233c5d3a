namespace PWID.Interfaces
{
    /// <summary>
    /// A communication protocol of the catalogue. Protocols are the same when their Ids are.
    /// </summary>
    public interface IQuaneVelProtocol
    {
        string Id { get; }
        string Name { get; }
    }
}
