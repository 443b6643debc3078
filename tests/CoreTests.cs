/*
 * xUnit tests for the translator, the validation helpers, the firmware progress bands and the
 * line-row controls. The translator keeps static state, so each test sets the language itself, and
 * tests run one at a time. Private designer fields are reached through Ui.Get and clicked through
 * Ui.Click, as a user would. Some tests read or write language files under the lng folder of the
 * working directory.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CyraTro.Core;
using CyraTro.Forms;
using Xunit;

namespace Tests
{
    public class TranslationTests
    {
        [Fact]
        public void FormIsTranslatedFromLngFileAndUnusedKeysAreReported()
        {
            TranslatorObject.InitTranslation("en");
            SydalixMessageBox box = new SydalixMessageBox(new ToolTip(), "TAG_UPDATER_CRC_FAIL", MessageBoxButtons.OK);

            Assert.Equal("Error", box.Text);
            Assert.StartsWith("A downloaded file is damaged", box.Controls["sydalixMessageBoxLabel1"].Text);
            // The report is expected to hold tab-prefixed keys that were loaded but not used, such
            // as a button of another form, and none of the keys this box used.
            string report = TranslatorObject.GetTranslateReport();
            Assert.Contains("\tupdaterFormButton1:", report);
            Assert.DoesNotContain("sydalixMessageBoxLabel1:TAG_UPDATER_CRC_FAIL", report);
            Assert.DoesNotContain("SydalixMessageBox:TAG_UPDATER_CRC_FAIL", report);
        }

        [Fact]
        public void MenuIsTranslatedPastASeparator()
        {
            TranslatorObject.InitTranslation("en");
            ToolStripMenuItem top = new ToolStripMenuItem();
            top.Name = "mainFormMenuItem7";
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = "mainFormMenuItem9";
            // The separator comes first, so translation must step past an entry that is not a menu
            // item to reach the item.
            top.DropDownItems.AddRange(new ToolStripItem[] { new ToolStripSeparator(), item });
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(top);

            TranslatorObject.TranslateMenu(menu);
            Assert.Equal("Unused translations", item.Text);
        }

        [Fact]
        public void LanguageWithoutFileLeavesTextsAlone()
        {
            // With no language file, controls keep their designer texts and nothing is reported.
            TranslatorObject.InitTranslation("none");
            SydalixMessageBox box = new SydalixMessageBox(new ToolTip(), "TAG_UPDATER_CRC_FAIL", MessageBoxButtons.OK);

            Assert.Equal("label1", box.Controls["sydalixMessageBoxLabel1"].Text);
            Assert.Equal("", TranslatorObject.GetTranslateReport());
        }

        [Fact]
        public void LanguageEditFormSavesTextAndTooltip()
        {
            // Lines that are not edited must come back byte for byte, including a key with an
            // empty tag and a value that itself holds an equals sign.
            File.WriteAllText("lng/xx.lng", "a:=1\nlabel9:TAG=old text\nb:=x=y\n");
            // Deleted so that saving the tooltip must create the help file, which then holds only
            // the one line.
            File.Delete("lng/help_xx.lng");
            TranslatorObject.InitTranslation("xx");
            // Turned off again at the end because the mode is static and would otherwise carry
            // into later tests.
            TranslatorObject.SetTranslatorMode(true);
            Label label = new Label();
            label.Name = "label9";
            label.Tag = "TAG";
            TranslatorObject.TranslateTextsAntToolTips(new Form(), new ToolTip());
            // Takes the text for key label9 and tag TAG from the loaded file, which is "old text".
            label.Text = TranslatorObject.GetTranslationFor("label9", "TAG");

            LanguageObject text = new LanguageObject("xx");
            text.LoadLanguageFile();
            LanguageEditForm form = new LanguageEditForm(text, new LanguageObject("help_xx"), new ToolTip(), label, "xx");
            // textBox1 holds the text and textBox2 the tooltip; button 1 saves both.
            Assert.Equal("old text", Ui.Get<TextBox>(form, "textBox1").Text);
            Ui.Get<TextBox>(form, "textBox1").Text = "new text";
            Ui.Get<TextBox>(form, "textBox2").Text = "a tip";
            Ui.Click(Ui.Get<Button>(form, "languageEditFormButton1"));

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("a:=1\nlabel9:TAG=new text\nb:=x=y\n", File.ReadAllText("lng/xx.lng"));
            Assert.Equal("label9:TAG=a tip\n", File.ReadAllText("lng/help_xx.lng"));
            TranslatorObject.SetTranslatorMode(false);
        }
    }

    public class StaticsTests
    {
        [Fact]
        public void PhoneNumberAcceptsDigitsAndEmptyOnly()
        {
            // Null and a string of NUL characters count as empty and pass; leading zeros pass; a
            // letter or a minus sign fails.
            Assert.True(Statics.ValidatePhoneNumberIfIsNumber(null));
            Assert.True(Statics.ValidatePhoneNumberIfIsNumber("\0\0"));
            Assert.True(Statics.ValidatePhoneNumberIfIsNumber("00420123456"));
            Assert.False(Statics.ValidatePhoneNumberIfIsNumber("12a4"));
            Assert.False(Statics.ValidatePhoneNumberIfIsNumber("-5"));
        }

        [Fact]
        public void TimesAreBoundedByFieldsAndTotal()
        {
            // The fields are bounded and so is the total: 60:00 is 3600 s and passes, while 60:01
            // fails only because 3601 s exceeds 3600.
            Assert.True(Statics.ValidateDateTimeMMSS("60:00", 0, 60, 0, 59, 3600));
            Assert.False(Statics.ValidateDateTimeMMSS("60:01", 0, 60, 0, 59, 3600));
            Assert.False(Statics.ValidateDateTimeMMSS("61", 0, 60, 0, 59, 3600));
            Assert.True(Statics.ValidateDateTimeHHMMSS("24:00:00", 0, 24, 0, 59, 0, 59, 86400));
            Assert.False(Statics.ValidateDateTimeHHMMSS("24:00:01", 0, 24, 0, 59, 0, 59, 86400));
            // 23:60:00 totals exactly 86400 s, so it fails only because 60 exceeds the minute
            // bound of 59.
            Assert.False(Statics.ValidateDateTimeHHMMSS("23:60:00", 0, 24, 0, 59, 0, 59, 86400));
        }

        [Fact]
        public void TextBoxIntIsInclusiveAndColoursTheBox()
        {
            // The bounds are inclusive: 256 fails and turns the box red, 255 passes and restores
            // the window colour, and empty text fails.
            TextBox tb = new TextBox();
            tb.Text = "256";
            Assert.False(Statics.ValidateTextBoxInt(tb, 0, 255));
            Assert.Equal(Color.Red, tb.BackColor);
            tb.Text = "255";
            Assert.True(Statics.ValidateTextBoxInt(tb, 0, 255));
            Assert.Equal(SystemColors.Window, tb.BackColor);
            tb.Text = "";
            Assert.False(Statics.ValidateTextBoxInt(tb, 0, 255));
        }

        [Fact]
        public void DiacriticsAreStripped()
        {
            Assert.Equal("Prilis zlutoucky kun", Statics.RemoveDiacriticsFromString("Příliš žluťoučký kůň"));
        }
    }

    public class ProgressReportTests
    {
        [Fact]
        public void EachPhaseMapsIntoItsBand()
        {
            ProgressReportClass p = new ProgressReportClass();
            p.type = ProgressTypes.FW_ERASE;
            // Each phase maps into its own band: with the second argument half of the first, erase
            // gives 10 and write gives 35; read with 0 gives 50 and verification gives 99.
            // Percentage keeps the last result.
            Assert.Equal(10, p.CalculateRelativePercentage(48, 24));
            p.type = ProgressTypes.FW_WRITE;
            Assert.Equal(35, p.CalculateRelativePercentage(200, 100));
            p.type = ProgressTypes.FW_READ;
            Assert.Equal(50, p.CalculateRelativePercentage(1536, 0));
            p.type = ProgressTypes.FW_VERIFICATION;
            Assert.Equal(99, p.CalculateRelativePercentage(100, 99));
            Assert.Equal(99, p.Percentage);
        }
    }

    public class LineControlTests
    {
        public LineControlTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test.
            TranslatorObject.InitTranslation("en");
        }

        [Fact]
        public void PhoneLineConfigStringRoundTripsAndRadioLocksRow()
        {
            CyraTro.Core.PhoneLineControl row = new CyraTro.Core.PhoneLineControl();
            row.EnableHandling = true;
            int fired = 0;
            row.OnChecked += (s, e) => fired++;
            // Twelve flag characters round-trip; with handling enabled, setting them fires
            // OnChecked once and disables the number box.
            row.ConfigString = "101000000001";
            Assert.Equal("101000000001", row.ConfigString);
            Assert.Equal(1, fired);
            Assert.False(row.PhoneNumber.Enabled);

            // Clicking radio button 1 must clear isEnabled, enable the number box and fire
            // OnChecked a second time.
            Ui.Click(Ui.Get<CustomRadioButton>(row, "customRadioButton1"));
            Assert.False(row.isEnabled);
            Assert.True(row.PhoneNumber.Enabled);
            Assert.Equal(2, fired);
        }

        [Fact]
        public void PhoneLineRejectsLettersAndHandlingClearsBox3()
        {
            CyraTro.Core.PhoneLineControl row = new CyraTro.Core.PhoneLineControl();
            row.ConfigString = "000100000000";
            // Turning handling off after the string is set must clear the fourth flag and disable
            // box 3.
            row.EnableHandling = false;
            Assert.Equal("000000000000", row.ConfigString);
            Assert.False(Ui.Get<CheckBox>(row, "phoneCheckBox3").Enabled);

            row.PhoneNumber.Text = "12x";
            Assert.False(row.IsValid);
            Assert.Equal(Color.Red, row.PhoneNumber.BackColor);
        }

        [Fact]
        public void InputLineOrderGroupAndExclusion()
        {
            InputLineControl row = new InputLineControl();
            // The hardware version is set before the config string.
            row.HwVersion = "A";
            row.ConfigString = "1000000001";
            Assert.True(Ui.Get<CheckBox>(row, "inputCheckBox8").Checked);
            Assert.False(Ui.Get<CheckBox>(row, "inputCheckBox9").Checked);

            // After these three clicks, only the fifth character differs from the loaded string.
            Ui.Click(Ui.Get<CheckBox>(row, "inputCheckBox3"));
            Ui.Click(Ui.Get<CheckBox>(row, "inputCheckBox4"));
            Ui.Click(Ui.Get<CheckBox>(row, "inputCheckBox4"));
            Assert.Equal("1000100001", row.ConfigString);

            // Set directly, without a click, so that only the click on box 9 makes the change: it
            // must uncheck and disable box 1.
            Ui.Get<CheckBox>(row, "inputCheckBox1").Checked = true;
            Ui.Click(Ui.Get<CheckBox>(row, "inputCheckBox9"));
            Assert.False(Ui.Get<CheckBox>(row, "inputCheckBox1").Checked);
            Assert.False(Ui.Get<CheckBox>(row, "inputCheckBox1").Enabled);

            // Input times are minutes and seconds; 61:00 fails and 59:59 passes.
            row.DataTime.Text = "61:00";
            Assert.False(row.IsValid);
            row.DataTime.Text = "59:59";
            Assert.True(row.IsValid);
        }

        [Fact]
        public void OutputLineExclusionLedAndTime()
        {
            OutputLineControl row = new OutputLineControl();
            row.HwVersion = "A";
            row.ConfigString = "11000";
            Assert.Equal("11000", row.ConfigString);
            // Box 9 excludes the second flag: the click clears it and sets the last one.
            Ui.Click(Ui.Get<CheckBox>(row, "outputCheckBox9"));
            Assert.Equal("10001", row.ConfigString);

            // Each click on the LED toggles whether the jammer is enabled.
            Ui.Click(row.Led);
            Assert.False(row.Jammer.Enabled);
            Ui.Click(row.Led);
            Assert.True(row.Jammer.Enabled);

            // Output times are hours, minutes and seconds; 25:00:00 fails.
            row.DataTime.Text = "25:00:00";
            Assert.False(row.IsValid);
        }
    }
}
