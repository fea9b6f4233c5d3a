namespace PWID.Enumerations
{
    /// <summary>
    /// Kind of user interface the host opens a control as; handed back to the control unchanged.
    /// </summary>
    public enum QuaneVelEnumUserinterfaceType
    {
    }
}
