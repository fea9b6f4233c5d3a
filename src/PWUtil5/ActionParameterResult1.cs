namespace PWUtil5
{
    /// <summary>
    /// ActionParameter with one value for the action.
    /// </summary>
    public class ActionParameterResult1<T1> : ActionParameter
    {
        public ActionParameterResult1(AsyncResultNoResult asyncresult, string name, T1 result1)
            : base(asyncresult, name)
        {
            Result1 = result1;
        }

        public T1 Result1 { get; private set; }
    }
}
