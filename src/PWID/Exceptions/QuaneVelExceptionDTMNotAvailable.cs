using System;

namespace PWID.Exceptions
{
    /// <summary>
    /// The device type manager of a project node is not installed.
    /// </summary>
    public class QuaneVelExceptionDTMNotAvailable : Exception
    {
    }
}
