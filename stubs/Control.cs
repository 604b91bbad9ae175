// Stands in for the host program's API (the worksheet program that loads the plug-in).
// It is no rebuild of the host: it holds only the members that the plug-in calls.
using System.Collections.Generic;
using System.Drawing;
using SMath.Manager;

namespace SMath.Control
{
    /// <summary>A region of the worksheet: its kind ("text", "math", "area", "picture", ...),
    /// its text and format, and the image it draws.</summary>
    public class RegionBase
    {
        public RegionBase(string kind, string text = "", Image image = null)
        {
            Kind = kind;
            Text = text;
            Image = image;
        }
        public string Kind { get; }
        public string Text { get; }
        public Image Image { get; }
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 10f);
        public Color TextColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
        public bool Border { get; set; }

        public override string ToString()
        {
            return Text;
        }

        public Bitmap DrawToBitmap()
        {
            return new Bitmap(Image);
        }
    }

    /// <summary>A math region: its terms in postfix order.</summary>
    public class RegionEvaluable : RegionBase
    {
        public RegionEvaluable(Term[] terms) : base("math")
        {
            Terms = terms;
        }
        public Term[] Terms { get; }
    }

    public class RegionsEnumerator
    {
        private readonly IList<RegionBase> regions;

        public RegionsEnumerator(IList<RegionBase> regions)
        {
            this.regions = regions;
        }
        public int CurrentIndex { get; private set; } = -1;
        public RegionBase Current { get { return regions[CurrentIndex]; } }

        public bool MoveNext()
        {
            if (CurrentIndex + 1 >= regions.Count) return false;
            CurrentIndex++;
            return true;
        }
    }

    public static class Worksheet
    {
        /// <summary>The kind of the region, after the file name of the assembly that holds it.</summary>
        public static string AssemblyFileName(RegionBase region)
        {
            return region.Kind;
        }
    }
}
