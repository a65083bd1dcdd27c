/*
 * Holds one Tab4 table row as three strings, each empty by default, shown in the "Files",
 * "Converted (Yes/ No)" and "Status" columns in that order.
 */
using Foundation;
using AppKit;

namespace HEICConverter
{
    public class Tab4Table
    {
        #region Properties
        public string FirstColumn { get; set; } = "";
        public string SecondColumn { get; set; } = "";
        public string ThirdColumn { get; set; } = "";
        #endregion

        #region Constructors
        public Tab4Table()
        {

        }
        public Tab4Table(string FirstColumn, string SecondColumn, string ThirdColumn)
        {
            this.FirstColumn = FirstColumn;
            this.SecondColumn = SecondColumn;
            this.ThirdColumn = ThirdColumn;
        }
        #endregion
    }
}
