/*
 * A text-only cell: GetValue returns the Text property, which starts as an empty string rather
 * than null.
 */
using System;

namespace ralnelin
{
    public class extStdTextCell : extCell
    {
        private String _Text = "";
        public extStdTextCell()
        {

        }

        public override String GetValue()
        {
            return _Text;
        }

        public String Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;;
            }
        }
    }
}
