/*
 * Carries an action's async result with four typed values. AsyncResultFactory.StartAction hands it
 * to an Action<object> as the single argument, which casts it back to read Result1 to Result4.
 */
namespace PWUtil5
{
    /// <summary>
    /// ActionParameter with four values for the action.
    /// </summary>
    public class ActionParameterResult4<T1, T2, T3, T4> : ActionParameter
    {
        public ActionParameterResult4(AsyncResultNoResult asyncresult, string name, T1 result1, T2 result2, T3 result3, T4 result4)
            : base(asyncresult, name)
        {
            Result1 = result1;
            Result2 = result2;
            Result3 = result3;
            Result4 = result4;
        }

        public T1 Result1 { get; private set; }
        public T2 Result2 { get; private set; }
        public T3 Result3 { get; private set; }
        public T4 Result4 { get; private set; }
    }
}
