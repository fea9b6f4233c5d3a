using System.Drawing;

namespace PWID.Interfaces
{
    /// <summary>
    /// Display information of an object: its name, description, maker and icons.
    /// </summary>
    public interface IQuaneVelInfomation
    {
        string Company { get; }
        Icon CompanyIcon { get; }
        string Description { get; }
        Icon Icon { get; }
        string Name { get; }
    }
}
