/*
 * One entry of a column filter: display text with null or empty shown as "<Empty>", the value rows
 * are compared with, an optional image name, and a flag for whether it is the active filter.
 */
using System.Windows;

namespace PWUtil.WPF.Classes.Data
{
    public class clsColumnFilterItem
    {
        public clsColumnFilterItem(string value, object comparevalue = null, string imagename = "")
        {
            if (string.IsNullOrEmpty(value))
            {
                Value = "<Empty>";
            }
            else
            {
                Value = value;
            }
            UseAsFilter = false;
            if (comparevalue == null)
            {
                // Without a compare value the raw input is used, so a null input compares as null
                // even though it displays as "<Empty>".
                CompareValue = value;
            }
            else
            {
                CompareValue = comparevalue;
            }
            ImageName = imagename;
        }

        public string ImageName { get; private set; }
        public string Value { get; private set; }
        public object CompareValue { get; private set; }

        public bool UseAsFilter { get; set; }
    }
}
