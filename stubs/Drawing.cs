// Stands in for the host program's API (the worksheet program that loads the plug-in).
// It is no rebuild of the host: it holds only the members that the plug-in calls.
using System.Drawing;
using System.Drawing.Printing;

namespace SMath.Drawing
{
    public enum PageOrientation { Portrait, Landscape }

    /// <summary>The worksheet's page; Size and Margins in hundredths of an inch.</summary>
    public class PageModel
    {
        public PageOrientation Orientation { get; set; }
        public Size Size { get; set; }
        public Margins Margins { get; set; }
        public bool PrintAreas { get; set; }
    }
}
