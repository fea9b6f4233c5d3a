using PWUtil.Language.Classes;

namespace PWUtil.WPF.Classes.ViewModel
{
    /// <summary>
    /// Holds a source and description for log details, fixed at construction.
    /// </summary>
    public class clsVMLogDetails:clsVMBase
    {
        public clsVMLogDetails(string source, string description) {
            this.Source = source;
            this.Description = description;
        }

		/// <summary>
		/// Gets or sets the Source.
		/// </summary>
		/// <value>The Source.</value>
		public string Source
        {
            get; private set;
        }


		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
        public string Description
        {
            get;
            private set;
        }
    }
}
