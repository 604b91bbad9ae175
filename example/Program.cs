// Does the host's part, which the host program does when it has loaded the plug-in: reads a
// worksheet file into the stand-in's regions and page model, takes the file type from
// XeLaTeX.GetFileType() and saves the worksheet through XeLaTeX.SaveFile.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DataExchange.save;
using SMath.Control;
using SMath.Drawing;
using SMath.Manager;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// The apartment attribute matters for the --odt path, which shows a Windows Forms dialog
        /// modally; such dialogs expect a single-threaded apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // With the single argument --odt, only the ODT options dialog is shown and its three
            // resulting choices are printed; no worksheet is read, and the exit code is 0.
            if (args.Length == 1 && args[0] == "--odt")
            {
                var frmDialog = new ODT_Dialog();
                frmDialog.ShowDialog();
                Console.WriteLine("UseImageForMath: " + frmDialog.UseImageForMath);
                Console.WriteLine("UseImageForText: " + frmDialog.UseImageForText);
                Console.WriteLine("EvaluateEquations: " + frmDialog.EvaluateEquations);
                return 0;
            }
            // Every other call needs exactly a worksheet path and an output path; anything else
            // gets the usage text and exit code 2.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Example.exe WORKSHEET.xml OUT.tex | Example.exe --odt");
                return 2;
            }
            FileType fileType = XeLaTeX.GetFileType();
            Console.WriteLine("file type: " + fileType.Description);
            string sFullName = Path.GetFullPath(args[1]);
            // Path.GetExtension keeps the dot and the check lower-cases it, so "OUT.TEX" gives
            // ".tex" and passes whenever the list holds ".tex"; the worksheet is not read unless
            // this check passes.
            if (!fileType.Extensions.Contains(Path.GetExtension(sFullName).ToLowerInvariant()))
            {
                Console.Error.WriteLine(args[1] + ": the extension is not one of " + String.Join(", ", fileType.Extensions));
                return 2;
            }

            XElement worksheet = XElement.Load(args[0]);
            // Image paths in region elements are resolved against the worksheet's own folder, not
            // the working directory.
            string sFolder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            XElement page = worksheet.Element("page");
            // Casting a missing attribute to int or bool throws, so every page attribute is
            // required; the orientation name is parsed ignoring case, so "landscape" works, and
            // Margins takes left, right, top, bottom in that order.
            var pageModel = new PageModel
            {
                Orientation = (PageOrientation)Enum.Parse(typeof(PageOrientation), (string)page.Attribute("orientation"), true),
                Size = new Size((int)page.Attribute("width"), (int)page.Attribute("height")),
                Margins = new Margins((int)page.Attribute("left"), (int)page.Attribute("right"), (int)page.Attribute("top"), (int)page.Attribute("bottom")),
                PrintAreas = (bool)page.Attribute("printAreas")
            };
            // ToList reads every region, including loading its image, before the output file is
            // opened below, so a bad region throws without creating or truncating the output.
            var regions = worksheet.Elements("region").Select(region => ReadRegion(region, sFolder)).ToList();

            // FileMode.Create truncates an existing file; the using block closes the stream once
            // SaveFile returns.
            using (var stream = new FileStream(sFullName, FileMode.Create))
            {
                XeLaTeX.SaveFile(stream, new RegionsEnumerator(regions), new FileContext(sFullName, pageModel));
            }
            Console.WriteLine("written: " + sFullName);
            // ChangeExtension with null drops the extension, e.g. "C:\out\sheet.tex" gives
            // "C:\out\sheet"; that folder is reported only if it exists after saving.
            string sImageFolder = Path.ChangeExtension(sFullName, null);
            if (Directory.Exists(sImageFolder))
            {
                Console.WriteLine("images: " + sImageFolder + Path.DirectorySeparatorChar);
            }
            return 0;
        }

        /// <summary>
        /// A math region from its terms in postfix order, a text region from its text and format,
        /// any other region from the PNG file that stands for its drawing.
        /// </summary>
        static RegionBase ReadRegion(XElement element, string sFolder)
        {
            string sKind = (string)element.Attribute("type");
            RegionBase region;
            if (sKind == "math")
            {
                // Each "e" child becomes one Term in document order, which must already be
                // postfix; the type name is parsed ignoring case and a missing args attribute
                // counts as 0.
                region = new RegionEvaluable(element.Elements("e").Select(e => new Term(e.Value,
                    (TermType)Enum.Parse(typeof(TermType), (string)e.Attribute("type"), true),
                    (int?)e.Attribute("args") ?? 0)).ToArray());
            }
            else if (sKind == "text")
            {
                // XML parsing turns line ends into "\n", and this maps them to "\r", the line
                // break the region text carries.
                region = new RegionBase(sKind, element.Value.Trim().Replace("\n", "\r"));
                var style = FontStyle.Regular;
                // A missing attribute casts to null, which is not true, so only attributes present
                // and true add a style flag.
                if ((bool?)element.Attribute("bold") == true) style |= FontStyle.Bold;
                if ((bool?)element.Attribute("italic") == true) style |= FontStyle.Italic;
                if ((bool?)element.Attribute("underline") == true) style |= FontStyle.Underline;
                // Building the new Font from the region's current font keeps its family and size
                // and changes only the style.
                region.Font = new Font(region.Font, style);
                region.TextColor = ColorTranslator.FromHtml((string)element.Attribute("color") ?? "#000000");
                region.BackColor = ColorTranslator.FromHtml((string)element.Attribute("background") ?? "#ffffff");
            }
            else
            {
                // Any kind other than math or text needs an image attribute; Image.FromFile loads
                // that file relative to the worksheet folder.
                region = new RegionBase(sKind, image: Image.FromFile(Path.Combine(sFolder, (string)element.Attribute("image"))));
            }
            region.Border = (bool?)element.Attribute("border") == true;
            return region;
        }
    }
}
