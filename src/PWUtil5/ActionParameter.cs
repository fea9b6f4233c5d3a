namespace PWUtil5
{
    /// <summary>
    /// What AsyncResultFactory hands to an action: the async result it completes. The name is
    /// the caller's label of the action and is not kept.
    /// </summary>
    public class ActionParameter
    {
        public ActionParameter(AsyncResultNoResult asyncresult, string name)
        {
            AsyncResult = asyncresult;
        }

        public AsyncResultNoResult AsyncResult { get; private set; }
    }
}
