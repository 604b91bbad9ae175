/*
 * Exports an SMath worksheet as a XeLaTeX source file. SaveFile first shows a modal options
 * dialog. It then writes a preamble whose page geometry comes from the worksheet's page model, and
 * whose language, definition symbol and equation numbering come from the dialog. Next it walks the
 * region enumerator once: text regions become escaped LaTeX text and math regions become equation
 * environments built by SharedFunctions. Areas and other regions become PNG files saved in a
 * folder beside the output file and referenced with \includegraphics. GetFileType supplies the
 * descriptor that offers the ".tex" format.
 */
#region Using directives

using System;
using System.IO;
using System.Text.RegularExpressions;
using SMath.Control;
using SMath.Drawing;
using SMath.Manager;

#endregion

namespace DataExchange.save // file type name must be original because they have to interact
{
    /// <summary>
    /// Creates a tex file that prints SMath's equations in XeLaTeX.
    /// </summary>
    public class XeLaTeX
    {
        /// <summary>
        /// Builds the save-format entry from three parts: a localized name from the "file_tex"
        /// resource, the single ".tex" extension and CompleteSave behavior.
        /// </summary>
        public static FileType GetFileType()
        {
            return new FileType(
                Translator.GetString("file_tex"),
                new String[] { ".tex" },
                FileBehavior.CompleteSave);
        }
        /// <summary>
        /// Writes the whole document to stream and closes it, because disposing the StreamWriter
        /// also disposes the stream it wraps. Context supplies the page settings and the full path
        /// used to place image files. Returns true whenever nothing throws.
        /// </summary>
        public static bool SaveFile(Stream stream, RegionsEnumerator enumerator, FileContext context)
        {
            var frmDialog = new XeLaTeX_Dialog();
            // ShowDialog blocks until the dialog closes, so the TextLanguage, DefinitionSymbol and
            // FormulaEnumeration values read below are the values left when it closed.
            frmDialog.ShowDialog(); // shows a dialog to configurate the translation
            using (var sw = new StreamWriter(stream))
            {
                // Lowercased so it can be compared with "landscape" when choosing the document
                // class option.
                string sPageOrientation = context.PageModel.Orientation.ToString().ToLower();

                // calculates page measures in cm
                string sPaperheight = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", context.PageModel.Size.Height / 100.0 * 2.54);
                // Sizes and margins are treated as hundredths of an inch: a width of 850 gives 850
                // / 100 * 2.54 = 21.59 cm. InvariantCulture keeps a dot as the decimal separator
                // in any locale, as the geometry options require.
                string sPaperwidth = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", context.PageModel.Size.Width / 100.0 * 2.54);
                // Math.Max sets floors on the vertical margins: bottom never below 1.8 cm, top
                // never below 2.2 cm. For example, a top margin of 50 gives 1.27 cm, which is
                // raised to 2.20.
                string sBottom = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", Math.Max(1.8, context.PageModel.Margins.Bottom / 100.0 * 2.54)); // see also top margin (vert. scroll works differently from SMath)
                string sLeft = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", context.PageModel.Margins.Left / 100.0 * 2.54);
                string sRight = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", context.PageModel.Margins.Right / 100.0 * 2.54);
                string sTop = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", Math.Max(2.2, context.PageModel.Margins.Top / 100.0 * 2.54)); // see also bottom margin (vert. scroll works differently from SMath)

                // writes LaTeX packages and settings for SMath
                // see also: https://en.wikibooks.org/wiki/LaTeX/Colors
                // see also: https://en.wikibooks.org/wiki/LaTeX/Source_Code_Listings
                sw.WriteLine("%% Packages and settings to show SMath equations.");
                sw.WriteLine("\\documentclass" + ((sPageOrientation == "landscape") ? "[landscape]" : "") + "{article}");
                sw.WriteLine("\\usepackage[paperwidth=" + sPaperwidth + "cm,paperheight=" + sPaperheight + "cm,top=" + sTop + "cm,left=" + sLeft + "cm,right=" + sRight + "cm,bottom=" + sBottom + "cm]{geometry} % custom pagesize");
                sw.WriteLine("\\usepackage{graphicx,grffile} % images");
                sw.WriteLine("\\usepackage[labelfont=bf,font=small]{caption} % custom image label&caption");
                sw.WriteLine("\\usepackage[fleqn]{amsmath} % equations [left-aligned]");
                sw.WriteLine("\\usepackage[export]{adjustbox} % SMath something:=line||if-else||for||while");
                sw.WriteLine("\\usepackage{xcolor} % SMath colored text");
                sw.WriteLine("\\usepackage{relsize} % transpose symbol");
                sw.WriteLine("\\usepackage{ucs} % extends supported Unicode characters");

                sw.WriteLine(); // X∃LaTeX
                // fontspec, unicode-math and polyglossia require XeTeX or LuaTeX, so the output
                // compiles only with such an engine.
                sw.WriteLine("%% X∃LaTeX packages");
                sw.WriteLine("\\usepackage{xltxtra} % 'Ex\u00ADtras' for LaTeX users of X∃TeX");
                sw.WriteLine("\\defaultfontfeatures{Mapping=tex-text} % accept LaTeX commands");
                sw.WriteLine("\\usepackage{unicode-math} % Uni\u00ADcode math\u00ADe\u00ADmat\u00ADics sup\u00ADport for X∃TeX and LuaTeX");
                sw.WriteLine("\\setmathfont{XITS Math} % Math Fonts");
                sw.WriteLine("\\usepackage{fontspec} % Allows users of either X∃TeX or LuaTeX to load OpenType fonts in a LaTeX document. No font installation is necessary, and font features can be selected and used as desired throughout the document.");
                sw.WriteLine("\\setmainfont{Linux Libertine O} % Linux Libertine (free, wide coverage, not only for Linux)");
                sw.WriteLine("\\setsansfont{Linux Biolinum O}");
                sw.WriteLine("\\setmonofont[HyphenChar=None]{DejaVu Sans Mono}");
                sw.WriteLine("\\usepackage{polyglossia} % Babel for X∃(La)TeX or LuaTeX");
                // Values 0 to 5 select German, English, Spanish, Italian, Russian or Serbian as
                // the polyglossia main language, and any other value falls back to English. Each
                // case also writes a commented-out \setotherlanguages line that can be enabled by
                // hand.
                switch (frmDialog.TextLanguage)
                {
                    case 0:
                        sw.WriteLine("\\setmainlanguage{german}");
                        sw.WriteLine("%\\setotherlanguages{english}");
                        break;
                    case 1:
                        sw.WriteLine("\\setmainlanguage{english}");
                        sw.WriteLine("%\\setotherlanguages{russian}");
                        break;
                    case 2:
                        sw.WriteLine("\\setmainlanguage{spanish}");
                        sw.WriteLine("%\\setotherlanguages{english}");
                        break;
                    case 3:
                        sw.WriteLine("\\setmainlanguage{italian}");
                        sw.WriteLine("%\\setotherlanguages{english}");
                        break;
                    case 4:
                        sw.WriteLine("\\setmainlanguage{russian}");
                        sw.WriteLine("%\\setotherlanguages{english}");
                        break;
                    case 5:
                        sw.WriteLine("\\setmainlanguage{serbian}");
                        sw.WriteLine("%\\setotherlanguages{english}");
                        break;
                    default:
                        sw.WriteLine("\\setmainlanguage{english}");
                        sw.WriteLine("%\\setotherlanguages{russian}");
                        break;
                }

                sw.WriteLine(); // markup
                sw.WriteLine("%% Markup");
                // Choices 0, 1 and 2 define \defeq as \coloneq, \eqdef or a plain equals sign;
                // other values write no \defeq definition.
                switch (frmDialog.DefinitionSymbol)
                {
                    case 0:
                        sw.WriteLine("\\newcommand{\\defeq}{\\coloneq} % SMath 'define equal' symbol");
                        break;
                    case 1:
                        sw.WriteLine("\\newcommand{\\defeq}{\\eqdef} % SMath 'define equal' symbol");
                        break;
                    case 2:
                        sw.WriteLine("\\newcommand{\\defeq}{=} % SMath 'define equal' symbol");
                        break;
                }
                sw.WriteLine("\\definecolor{SMathTextVar}{HTML}{B80000} % SMath text variable color");
                sw.WriteLine("\\setlength{\\arraycolsep}{0.5em} % matrices");
                sw.WriteLine("\\setlength{\\headsep}{0.5cm} % distance of content from header");
                sw.WriteLine("\\linespread{1.3} % line spacing: 1.5 line");
                // \everymath applies display style to every formula, so fractions and sums inside
                // inline math keep their full size.
                sw.WriteLine("\\everymath{\\displaystyle} % force all math to \\displaystyle");

                sw.WriteLine(); // author & title & version
                sw.WriteLine("%% Author, title and version of the document");
                // Title, generator, author and version are fixed placeholder macros reused by
                // \title, \author and the header and footer, so editing one \def changes each
                // place it appears.
                sw.WriteLine("\\def\\docTitle{\\XeLaTeX \\, SMath Studio Document}");
                sw.WriteLine("\\def\\docGenerator{generated by Data Exchange plugin for SMath Studio}");
                sw.WriteLine("\\def\\docAuthor{Author}");
                sw.WriteLine("\\def\\docVersion{0}");

                sw.WriteLine(); // set document infos
                sw.WriteLine("%% Set infos");
                sw.WriteLine("\\title{\\docTitle}");
                sw.WriteLine("\\author{\\docGenerator}");
                sw.WriteLine("\\date{} % today");

                sw.WriteLine(); // header-footer
                sw.WriteLine("%% Header and footer");
                sw.WriteLine("\\usepackage{fancyhdr}");
                sw.WriteLine("\\pagestyle{fancy}");
                sw.WriteLine("\\lhead{}");
                sw.WriteLine("\\chead{\\docTitle}");
                sw.WriteLine("\\rhead{}");
                sw.WriteLine("\\lfoot{rev. \\docVersion \\, -- \\today}");
                sw.WriteLine("\\rfoot{\\thepage}");
                sw.WriteLine("\\cfoot{}");
                sw.WriteLine("\\renewcommand{\\headrulewidth}{0.4pt}");
                sw.WriteLine("\\renewcommand{\\footrulewidth}{0.4pt}");

                sw.WriteLine(); // print worksheet data
                // The title page gets an empty page style and is followed by a page break, so
                // worksheet content starts on a new page.
                sw.WriteLine("\\begin{document}");
                sw.WriteLine("\\maketitle");
                sw.WriteLine("\\thispagestyle{empty}");
                sw.WriteLine("\\newpage");
                sw.WriteLine();

                // informations for image generation
                string[] sFilePath = context.FullName.Split(Path.DirectorySeparatorChar);
                // Takes the last path segment and drops its last four characters as the extension:
                // "C:\docs\report.tex" yields "report". A segment shorter than four characters
                // makes Remove throw.
                string sFileName = sFilePath[sFilePath.Length - 1].Remove(sFilePath[sFilePath.Length - 1].Length - 4, 4);
                string sFolderName = sFileName + Path.DirectorySeparatorChar;
                // The graphics path uses a forward slash because it is written into the LaTeX
                // source, while sFolderName uses the platform separator for the file system.
                string sGraphicsFolder = sFileName + "/";
                // Removes the file name and its four-character extension from the full path, then
                // appends the folder: "C:\docs\report.tex" gives "C:\docs\report\", where the
                // region images are saved.
                string sFileFolder = context.FullName.Remove(context.FullName.Length - (4 + sFileName.Length), 4 + sFileName.Length) + sFolderName;
                // FormulaEnumeration 0 gives numbered equations; any other value uses the starred,
                // unnumbered environment.
                string sEquationEnv = ((frmDialog.FormulaEnumeration == 0) ? "equation" : "equation*");

                while (enumerator.MoveNext())
                {
                    // The region's assembly file name chooses its output: "text" and "math" become
                    // LaTeX source, "area" may become an image, and all other regions are rendered
                    // as captioned images.
                    switch (Worksheet.AssemblyFileName(enumerator.Current))
                    {
                        case "text":
                            string sText = enumerator.Current.ToString();
                            // Backslashes are doubled first, so the single backslashes added by
                            // the later escapes stay untouched. The $ escape runs before the ~, ^,
                            // < and > replacements, so their math-mode dollars stay unescaped. The
                            // last step turns each doubled pair into $\backslash$.
                            sText = sText.Replace("\\", "\\\\");
                            sText = sText.Replace("{", "\\{");
                            sText = sText.Replace("}", "\\}");
                            sText = sText.Replace("_", "\\_");
                            sText = sText.Replace("$", "\\$");
                            sText = sText.Replace("%", "\\%");
                            sText = sText.Replace("&", "\\&");
                            sText = sText.Replace("#", "\\#");
                            sText = sText.Replace("~", "$\\sim$");
                            sText = sText.Replace("^", "$\\wedge$");
                            sText = sText.Replace("<", "$<$");
                            sText = sText.Replace(">", "$>$");
                            sText = sText.Replace("\\\\", "$\\backslash$"); // ATTENTION: has to be at the end of this list, because it will cause problems with other placeholders!
                            // Each carriage return becomes a LaTeX \newline followed by a real
                            // line break, keeping multi-line text on separate lines.
                            sText = Regex.Replace(sText, @"\r", @"\newline" + Environment.NewLine);
                            // Wrappers nest in code order, so bold is innermost and the border
                            // frame outermost, e.g.
                            // \framebox{\colorbox[HTML]{FFFF00}{\textbf{x}}}.
                            if (enumerator.Current.Font.Bold) { sText = "\\textbf{" + sText + "}"; }
                            if (enumerator.Current.Font.Italic) { sText = "\\textit{" + sText + "}"; }
                            if (enumerator.Current.Font.Underline) { sText = "\\underline{" + sText + "}"; }
                            // color
                            string sColorText = GlobalParams.ColorToWebColor(enumerator.Current.TextColor).ToUpper();
                            if (sColorText != "#000000")
                            {
                                sText = "\\textcolor[HTML]{" + sColorText.Substring(1) + "}{" + sText + "}";
                            }
                            string sColorBack = GlobalParams.ColorToWebColor(enumerator.Current.BackColor).ToUpper();
                            if (sColorBack != "#FFFFFF")
                            {
                                sText = "\\colorbox[HTML]{" + sColorBack.Substring(1) + "}{" + sText + "}";
                            }
                            // border
                            if (enumerator.Current.Border)
                            {
                                sText = "\\framebox{" + sText + "}";
                            }
                            // A trailing \newline ends the text block. The "%%%" line is a LaTeX
                            // comment that only separates regions in the source.
                            sw.WriteLine(sText + "\\newline");
                            sw.WriteLine("%%%"); // divider
                            break;
                        case "math":
                            // Math regions are cast to RegionEvaluable to read their terms, which
                            // SharedFunctions.LaTeX_GenerateEquation turns into the formula text.
                            Term[] terms = ((RegionEvaluable)enumerator.Current).Terms;

                            sw.WriteLine("\\begin{" + sEquationEnv + "}");
                            if (enumerator.Current.Border)
                            {
                                // A bordered math region is wrapped in amsmath's \boxed inside the
                                // equation environment.
                                sw.WriteLine("\\boxed{");
                                sw.WriteLine(SharedFunctions.LaTeX_GenerateEquation(terms));
                                sw.WriteLine("}");
                            }
                            else
                            {
                                sw.WriteLine(SharedFunctions.LaTeX_GenerateEquation(terms));
                            }
                            sw.WriteLine("\\end{" + sEquationEnv + "}");
                            sw.WriteLine("%%%"); // divider
                            break;
                        case "area":
                            // Areas are exported only when the page model prints areas; otherwise
                            // the region writes nothing to the output.
                            if (context.PageModel.PrintAreas)
                            {
                                // Directory.CreateDirectory succeeds when the folder already
                                // exists, so it can run once per image.
                                Directory.CreateDirectory(sFileFolder);
                                // Images are named after the enumerator's current index, e.g.
                                // "7.png", and the LaTeX source references them relative to the
                                // .tex file, as in "report/7.png".
                                string sPngName = enumerator.CurrentIndex + ".png";
                                // The drawn region is copied into a new Bitmap, which is saved as
                                // PNG; the using statement disposes both images.
                                using (System.Drawing.Image drawn = enumerator.Current.DrawToBitmap(), image = new System.Drawing.Bitmap(drawn))
                                {
                                    image.Save(sFileFolder + sPngName, System.Drawing.Imaging.ImageFormat.Png);
                                }
                                sw.WriteLine("\\begin{figure}[h!]");
                                // The max width key from adjustbox's export option shrinks images
                                // wider than the text block and leaves smaller ones at natural
                                // size.
                                sw.WriteLine(" \\includegraphics[max width=\\textwidth]{" + sGraphicsFolder + sPngName + "}");
                                sw.WriteLine("\\end{figure}");
                                sw.WriteLine("%%%");
                            }
                            break;
                        default:
                            Directory.CreateDirectory(sFileFolder);
                            string sImageName = enumerator.CurrentIndex + ".png";
                            using (System.Drawing.Image drawn = enumerator.Current.DrawToBitmap(), image = new System.Drawing.Bitmap(drawn))
                            {
                                image.Save(sFileFolder + sImageName, System.Drawing.Imaging.ImageFormat.Png);
                            }
                            sw.WriteLine("\\begin{figure}[h!]");
                            sw.WriteLine(" \\begin{center}");
                            sw.WriteLine("  \\includegraphics[max width=\\textwidth]{" + sGraphicsFolder + sImageName + "}");
                            // The caption is a fixed placeholder for manual editing, and the label
                            // fig:<index> lets the text refer to the figure.
                            sw.WriteLine("  \\caption{Type figure caption here}");
                            sw.WriteLine("  \\label{fig:" + enumerator.CurrentIndex + "}");
                            sw.WriteLine(" \\end{center}");
                            sw.WriteLine("\\end{figure}");
                            sw.WriteLine("%%%"); // divider
                            break;
                    }
                }
                // Closes the LaTeX document after the last region; leaving the using block then
                // flushes and disposes the writer.
                sw.WriteLine("\\end{document}");
            }
            return true;
        }
    }
}
