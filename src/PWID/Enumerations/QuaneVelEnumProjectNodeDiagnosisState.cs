namespace PWID.Enumerations
{
    /// <summary>
    /// Diagnosis state that a project node reports.
    /// </summary>
    public enum QuaneVelEnumProjectNodeDiagnosisState
    {
        Active,
        Passive,
        Function,
        OutOfSpecification,
        Failure,
        MaintenanceRequired,
        NotSupported,
    }
}
