using PWID.Classes;
using PWID.Interfaces;

using System;


namespace PWUtil.WPF.Classes.ViewModel
{
    /// <summary>
    /// A log row whose values are fixed once the constructor finishes.
    /// </summary>
    public class clsLogListItem : clsVMGridRowItemBase
    {

        public clsLogListItem(string source , string desc, DateTime timestamp) {
            this.Source = source;
            this.Description = desc;
            this.TimeStamp = timestamp;
        }


        /// <summary>
        /// The source label is chosen in this order: project node caption, then IQuaneVelInfomation
        /// name, then type name. A null source leaves Source null.
        /// </summary>
        public clsLogListItem(QuaneVelErrorDescriptor errordesc)
        {
            IQuaneVelDescriptor src = errordesc.Source;
            if (src != null) {
                if (src is IQuaneVelProjectNode) {
                    Source = ((IQuaneVelProjectNode)src).Caption;
                } else if (src is IQuaneVelInfomation) {
                    Source = ((IQuaneVelInfomation)src).Name;
                } else {
                    Source = src.GetType().Name;
                }
            }
            Description = errordesc.Description;
            TimeStamp = errordesc.TimeStamp;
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

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public string Source
        {
            get; private set;
        }



        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime TimeStamp
        {
            get;
            private set;
        }
    }
}
