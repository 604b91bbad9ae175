/*
 * Tests the XeLaTeX exporter's file type and a full SaveFile of a six-region worksheet. The save
 * test queues AnswerDialog to set the XeLaTeX options dialog before SaveFile runs, then reads the
 * written file back and checks the page geometry, language, definition command, text formatting,
 * equations and image files. Dialogs restores the user settings that the dialog may change.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DataExchange.save;
using SMath.Control;
using SMath.Drawing;
using SMath.Manager;
using Xunit;

namespace Tests
{
    public class XeLaTeXTests : Dialogs
    {
        [Fact]
        public void GetFileTypeOffersTex()
        {
            FileType fileType = XeLaTeX.GetFileType();

            Assert.Equal(new[] { ".tex" }, fileType.Extensions);
            Assert.Equal("XeLaTeX (*.tex)", fileType.Description);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SaveFileWritesWorksheetAsTex(bool printAreas)
        {
            // Each run writes into its own new temporary folder, so image files from earlier runs
            // cannot satisfy the asserts.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string fullName = Path.Combine(folder, "sheet.tex");
            // The regions' positions matter: the picture is at index 4 and the area at index 5,
            // the names the image asserts expect.
            var regions = new RegionBase[]
            {
                new RegionBase("text", "a_b & 50% {x}\rnext")
                {
                    Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline),
                    TextColor = Color.Red, BackColor = Color.Yellow, Border = true
                },
                new RegionBase("text", "plain"),
                new RegionEvaluable(new[] { new Term("x", TermType.Operand, 0), new Term("2", TermType.Operand, 0), new Term(":", TermType.Operator, 2) }) { Border = true },
                new RegionEvaluable(new[] { new Term("y", TermType.Operand, 0), new Term("3", TermType.Operand, 0), new Term("=", TermType.Operator, 2) }),
                new RegionBase("picture", image: new Bitmap(8, 6)),
                new RegionBase("area", image: new Bitmap(5, 4)),
            };
            // Sizes are in hundredths of an inch: 1100 gives 11 in × 2.54 = 27.94 cm, 850 gives
            // 21.59 cm, and the margins 150, 100, 50 give 3.81, 2.54 and 1.27 cm for top, left and
            // right.
            var page = new PageModel
            {
                Orientation = PageOrientation.Landscape, Size = new Size(1100, 850),
                Margins = new Margins(100, 50, 150, 30), PrintAreas = printAreas
            };
            // The asserts below expect language index 2 to give spanish and definition symbol
            // index 1 to define \defeq as \eqdef.
            AnswerDialog<XeLaTeX_Dialog>(dialog =>
            {
                Find<ComboBox>(dialog, "cbTextLanguage").SelectedIndex = 2;
                Find<ComboBox>(dialog, "cbFormulaEnumeration").SelectedIndex = 1;
                Find<ComboBox>(dialog, "cbDefinitionSymbol").SelectedIndex = 1;
            });

            using (var stream = new FileStream(fullName, FileMode.Create))
            {
                Assert.True(XeLaTeX.SaveFile(stream, new RegionsEnumerator(regions), new FileContext(fullName, page)));
            }

            // Line ends are normalised so the asserts can use "\n" on any platform.
            string tex = File.ReadAllText(fullName).Replace(Environment.NewLine, "\n");
            Assert.Contains("\\documentclass[landscape]{article}", tex);
            Assert.Contains("paperwidth=27.94cm,paperheight=21.59cm,", tex);
            Assert.Contains(",top=3.81cm,left=2.54cm,right=1.27cm,bottom=1.80cm]{geometry}", tex);
            Assert.Contains("\\setmainlanguage{spanish}", tex);
            Assert.Contains("\\newcommand{\\defeq}{\\eqdef}", tex);
            // Expects the nesting of border, background, text colour, underline, italic and bold,
            // with escaped special characters and "\r" written as \newline.
            Assert.Contains("\\framebox{\\colorbox[HTML]{FFFF00}{\\textcolor[HTML]{FF0000}{\\underline{\\textit{\\textbf{"
                + "a\\_b \\& 50\\% \\{x\\}\\newline\nnext}}}}}}\\newline\n", tex);
            Assert.Contains("\n%%%\nplain\\newline\n%%%\n", tex);
            Assert.Contains("\\begin{equation*}\n\\boxed{\nx \\defeq 2\n}\n\\end{equation*}", tex);
            Assert.Contains("\\begin{equation*}\ny = 3\n\\end{equation*}", tex);
            Assert.Contains("\\includegraphics[max width=\\textwidth]{sheet/4.png}", tex);
            Assert.Equal(new Size(8, 6), Image.FromFile(Path.Combine(folder, "sheet", "4.png")).Size);
            // The area image is only expected in the file and the folder when PrintAreas is set.
            Assert.Equal(printAreas, tex.Contains("{sheet/5.png}"));
            Assert.Equal(printAreas, File.Exists(Path.Combine(folder, "sheet", "5.png")));
            Assert.EndsWith("\\end{document}\n", tex);
            Directory.Delete(folder, true);
        }
    }
}
