/*
 * Checks the XeLaTeX and ODT option dialogs against Settings.Default. Each test first saves known
 * defaults, opens the dialog with non-modal Show so it can set controls found by name, and then
 * asserts on the dialog's properties or on the reloaded settings. The Dialogs base class snapshots
 * every setting on construction and writes it back on Dispose, so tests leave the user's stored
 * values as they were.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DataExchange;
using DataExchange.save;
using Xunit;

namespace Tests
{
    public class DialogTests : Dialogs
    {
        /// <summary>
        /// Image has no value equality, so two images are compared by their PNG bytes; the
        /// parameter is object because GetObject returns object.
        /// </summary>
        private static byte[] Png(object image)
        {
            using (var stream = new MemoryStream())
            {
                ((Image)image).Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void XeLaTeXDialogStartsFromSavedDefaultsAndPreviewFollowsSymbol()
        {
            Settings.Default.TeX_TextLanguage = 4;
            Settings.Default.TeX_FormulaEnumeration = 1;
            Settings.Default.TeX_DefinitionSymbol = 2;
            Settings.Default.Save();
            // The dialog's own resources hold one preview image per definition symbol, keyed by an
            // index suffix.
            var resources = new ComponentResourceManager(typeof(XeLaTeX_Dialog));
            using (var dialog = new XeLaTeX_Dialog())
            {
                dialog.Show();
                // The three properties must match the values saved just before the dialog was
                // created.
                Assert.Equal(new[] { 4, 1, 2 }, new[] { dialog.TextLanguage, dialog.FormulaEnumeration, dialog.DefinitionSymbol });
                var preview = Find<PictureBox>(dialog, "DefinitionSymbolPreview");
                Assert.Equal(Png(resources.GetObject("DefinitionSymbolPreview.Image_2")), Png(preview.Image));

                // Changing the combo box must swap the preview at once, with no OK.
                Find<ComboBox>(dialog, "cbDefinitionSymbol").SelectedIndex = 1;
                Assert.Equal(Png(resources.GetObject("DefinitionSymbolPreview.Image_1")), Png(preview.Image));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void XeLaTeXDialogSavesChoicesOnlyWhenTicked(bool ticked)
        {
            Settings.Default.TeX_TextLanguage = 1;
            Settings.Default.TeX_FormulaEnumeration = 0;
            Settings.Default.TeX_DefinitionSymbol = 0;
            Settings.Default.Save();
            using (var dialog = new XeLaTeX_Dialog())
            {
                dialog.Show();
                Find<ComboBox>(dialog, "cbTextLanguage").SelectedIndex = 5;
                Find<ComboBox>(dialog, "cbFormulaEnumeration").SelectedIndex = 1;
                Find<ComboBox>(dialog, "cbDefinitionSymbol").SelectedIndex = 2;
                // The saving checkbox decides whether OK writes the choices to the settings.
                Find<CheckBox>(dialog, "cbEnableSaving").Checked = ticked;
                ClickOk(dialog);
            }

            // Reload drops in-memory values and rereads the store, so the assertion sees only what
            // OK actually saved.
            Settings.Default.Reload();
            Assert.Equal(ticked ? new[] { 5, 1, 2 } : new[] { 1, 0, 0 },
                new[] { Settings.Default.TeX_TextLanguage, Settings.Default.TeX_FormulaEnumeration, Settings.Default.TeX_DefinitionSymbol });
        }

        [Fact]
        public void OdtDialogStartsFromSavedDefaultsAndRulesItsChoices()
        {
            Settings.Default.ODT_EvaluateEquations = true;
            Settings.Default.ODT_ImageForMath = true;
            Settings.Default.ODT_ImageForText = false;
            Settings.Default.Save();
            using (var dialog = new ODT_Dialog())
            {
                dialog.Show();
                var evaluateEquations = Find<CheckBox>(dialog, "cbEvaluateEquations");
                Assert.True(dialog.UseImageForMath);
                Assert.False(dialog.UseImageForText);
                // With image-for-math ticked, the evaluate box is disabled and EvaluateEquations
                // reports false even though true was saved.
                Assert.False(evaluateEquations.Enabled);
                Assert.False(dialog.EvaluateEquations);

                Find<CheckBox>(dialog, "cbImageForMath").Checked = false;
                Assert.True(evaluateEquations.Enabled);
                // Unticking image-for-math re-enables the box, and the saved true comes back.
                Assert.True(dialog.EvaluateEquations);

                Find<CheckBox>(dialog, "cbImageForText").Checked = true;
                // Image-for-text does not affect evaluation.
                Assert.True(dialog.EvaluateEquations);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OdtDialogSavesChoicesOnlyWhenTicked(bool ticked)
        {
            Settings.Default.ODT_EvaluateEquations = true;
            Settings.Default.ODT_ImageForMath = false;
            Settings.Default.ODT_ImageForText = false;
            Settings.Default.Save();
            using (var dialog = new ODT_Dialog())
            {
                dialog.Show();
                Find<CheckBox>(dialog, "cbEvaluateEquations").Checked = false;
                Find<CheckBox>(dialog, "cbImageForMath").Checked = true;
                Find<CheckBox>(dialog, "cbImageForText").Checked = true;
                Find<CheckBox>(dialog, "cbEnableSaving").Checked = ticked;
                ClickOk(dialog);
            }

            Settings.Default.Reload();
            // Expects either all three new values or all three prior defaults.
            Assert.Equal(ticked ? new[] { false, true, true } : new[] { true, false, false },
                new[] { Settings.Default.ODT_EvaluateEquations, Settings.Default.ODT_ImageForMath, Settings.Default.ODT_ImageForText });
        }
    }
}
