// Stands in for the host program's API (the worksheet program that loads the plug-in).
// It is no rebuild of the host: it holds only the members that the plug-in calls.
using System.Drawing;

namespace SMath.Manager
{
    public enum FileBehavior { CompleteSave }

    /// <summary>A file type that the host offers in its Save As list.</summary>
    public class FileType
    {
        public FileType(string description, string[] extensions, FileBehavior behavior)
        {
            Description = description;
            Extensions = extensions;
        }
        public string Description { get; }
        public string[] Extensions { get; }
    }

    /// <summary>What the host knows of the file being saved.</summary>
    public class FileContext
    {
        public FileContext(string fullName, SMath.Drawing.PageModel pageModel)
        {
            FullName = fullName;
            PageModel = pageModel;
        }
        public string FullName { get; }
        public SMath.Drawing.PageModel PageModel { get; }
    }

    public static class GlobalParams
    {
        /// <summary>The colour as "#rrggbb".</summary>
        public static string ColorToWebColor(Color color)
        {
            return "#" + color.R.ToString("x2") + color.G.ToString("x2") + color.B.ToString("x2");
        }
    }

    public enum TermType { Operand, Operator, Function, Bracket }

    /// <summary>One element of a math region, stored in postfix order.</summary>
    public class Term
    {
        public Term(string text, TermType type, int argsCount)
        {
            Text = text;
            Type = type;
            ArgsCount = argsCount;
        }
        public string Text { get; }
        public TermType Type { get; }
        public int ArgsCount { get; }
    }
}
