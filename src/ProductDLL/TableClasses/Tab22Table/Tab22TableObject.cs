/*
 * Holds one Tab22 table row: a title string, empty by default, shown in the delegate's "Files1"
 * column.
 */
using Foundation;
using AppKit;

namespace HEICConverter
{
    public class Tab22Table
    {
        #region Properties
        public string Title { get; set; } = "";
        #endregion

        #region Constructors
        public Tab22Table()
        {

        }
        public Tab22Table(string title)
        {
            Title = title;
        }
        #endregion
    }
}
