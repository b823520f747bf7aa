using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZaldaTro.Tests
{
    public class JobTests
    {
        const string Settings = "Newline:\\r\\n\r\nPrefix :\\x02\r\nPostfix:\\x03\r\nM1     :AT\\r\\n\r\nM1N    :Hello\r\nM12    :\\x1b\r\nM12N   :Escape\r\nUnknown:ignored\r\n";

        /// <summary>
        /// Shows the form with the settings and connects over UDP to 127.0.0.1, where each send
        /// comes back into the RX box.
        /// </summary>
        static Terminal Connected(string settings = Settings)
        {
            Terminal t = new Terminal(settings);
            Terminal.Answer("OK", "127.0.0.1");
            t.Connect("UDP");
            return t;
        }

        [Fact]
        public void SettingsLoadAndAreRewrittenInFullAfterAnEdit()
        {
            using (Terminal t = new Terminal(Settings))
            {
                Assert.Equal(new[] { "", "\\r\\n" }, t.Items("cmbNewline"));
                Assert.Equal(new[] { "", "\\x02" }, t.Items("cmbPrefix"));
                Assert.Equal(new[] { "", "\\x03" }, t.Items("cmbPostfix"));
                Assert.Equal("Hello", t.Text("btnM1"));
                Assert.Equal("Escape", t.Text("btnM12"));
                Terminal.Answer("OK", "Nine", "m9");
                t.MouseUp("btnM9", MouseButtons.Right);
                Terminal.Answer("OK", "Ten", "m10");
                t.MouseUp("btnM10", MouseButtons.Right);
            }
            Assert.Equal(new[] { "Newline:\\r\\n", "Prefix :\\x02", "Postfix:\\x03", "M1     :AT\\r\\n", "M9     :m9", "M10    :m10", "M12    :\\x1b",
                "M1N    :Hello", "M9N    :Nine", "M10N   :Ten", "M12N   :Escape" }, File.ReadAllLines(Terminal.SettingsFile));
            using (Terminal t = new Terminal(File.ReadAllText(Terminal.SettingsFile)))
            {
                Assert.Equal(new[] { "", "\\x02" }, t.Items("cmbPrefix"));
                Assert.Equal(new[] { "Hello", "Nine", "Ten", "Escape" }, new[] { "btnM1", "btnM9", "btnM10", "btnM12" }.Select(t.Text));
                Assert.Equal("m10", t.Get<string[]>("ButtonFunction")[9]);
            }
        }

        [Theory]
        [InlineData("cmbPrefix", "Prefix :")]
        [InlineData("cmbPostfix", "Postfix:")]
        [InlineData("cmbNewline", "Newline:")]
        public void ListsAddRefuseAndDeleteElements(string combo, string tag)
        {
            using (Terminal t = new Terminal(""))
            {
                ComboBox box = t.Get<ComboBox>(combo);
                Terminal.Answer("OK", "\\x04");
                t.MouseUp(combo, MouseButtons.Right);
                Assert.Equal(new[] { "", "\\x04" }, t.Items(combo));
                Assert.Equal(new[] { tag + "\\x04" }, File.ReadAllLines(Terminal.SettingsFile));
                Terminal.Answer("OK", "\\x04");
                Terminal.Answer("OK");
                t.MouseUp(combo, MouseButtons.Right);
                Assert.Equal("Element already exists!", Terminal.Said.Last());
                Assert.Equal(new[] { "", "\\x04" }, t.Items(combo));
                box.SelectedIndex = 1;
                Terminal.Answer("No");
                t.MouseUp(combo, MouseButtons.Right);
                Assert.Equal(new[] { "", "\\x04" }, t.Items(combo));
                Terminal.Answer("Yes");
                t.MouseUp(combo, MouseButtons.Right);
                Assert.Equal(new[] { "" }, t.Items(combo));
                Assert.Equal(0, box.SelectedIndex);
                Assert.Empty(File.ReadAllLines(Terminal.SettingsFile));
            }
        }

        [Fact]
        public void EnterAndSendSendTheResolvedLineWithPrefixAndPostfix()
        {
            using (Terminal t = Connected())
            {
                t.Get<ComboBox>("cmbPrefix").SelectedIndex = 1;
                t.Get<ComboBox>("cmbPostfix").SelectedIndex = 1;
                t.Get<TextBox>("txtSend").Text = "A\\r";
                t.KeyDown("txtSend", Keys.Return);
                Assert.Equal("\u0002A\r\u0003", t.Text("txtTX"));
                Assert.Equal("4", t.Text("lblTXCount"));
                Assert.Equal("", t.Text("txtSend"));
                t.Send("B");
                Assert.Equal("\u0002A\r\u0003\u0002B\u0003", t.Text("txtTX"));
                Assert.Equal("7", t.Text("lblTXCount"));
                Assert.Equal("", t.Text("txtSend"));
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "\\x02A\\r\\x03\\x02B\\x03"));
            }
        }

        [Fact]
        public void HistoryKeepsTwentyLinesNewestFirstAndUpStopsAtTheOldest()
        {
            using (Terminal t = new Terminal(""))
            {
                foreach (string line in Enumerable.Range(0, 21).Select(i => "c" + i).Concat(new[] { "c5" }))
                {
                    t.Get<TextBox>("txtSend").Text = line;
                    t.KeyDown("txtSend", Keys.Return);
                }
                string[] shown = Enumerable.Range(0, 21).Select(i => { t.KeyDown("txtSend", Keys.Up); return t.Text("txtSend"); }).ToArray();
                string[] expected = new[] { "c5" }.Concat(Enumerable.Range(1, 20).Reverse().Where(i => i != 5).Select(i => "c" + i)).Concat(new[] { "c1" }).ToArray();
                Assert.Equal(expected, shown);
            }
        }

        [Fact]
        public void EveryMacroButtonStoresAndSendsItsOwnMacro()
        {
            using (Terminal t = Connected(""))
            {
                for (int n = 1; n <= 20; n++)
                {
                    Terminal.Answer("OK", "Name" + n, "m" + n + ";");
                    t.MouseUp("btnM" + n, MouseButtons.Right);
                    Assert.Equal("Name" + n, t.Text("btnM" + n));
                    t.MouseUp("btnM" + n, MouseButtons.Left);
                    Assert.EndsWith("m" + n + ";", t.Text("txtTX"));
                }
                string[] lines = File.ReadAllLines(Terminal.SettingsFile);
                for (int n = 1; n <= 20; n++)
                {
                    Assert.Contains(("M" + n).PadRight(7) + ":m" + n + ";", lines);
                    Assert.Contains(("M" + n + "N").PadRight(7) + ":Name" + n, lines);
                }
            }
        }

        [Fact]
        public void MacroRulesSendAsStoredCutCaptionsAndClearEmptyFields()
        {
            using (Terminal t = Connected())
            {
                t.Get<ComboBox>("cmbPrefix").SelectedIndex = 1;
                t.MouseUp("btnM1", MouseButtons.Left);
                Assert.Equal("AT\r\n", t.Text("txtTX"));
                t.MouseUp("btnM2", MouseButtons.Left);
                Assert.Equal("AT\r\n", t.Text("txtTX"));
                Terminal.Answer("OK", "Calibrate", "C");
                t.MouseUp("btnM2", MouseButtons.Right);
                Assert.Equal("Calibrat", t.Text("btnM2"));
                Assert.Contains("M2N    :Calibrat", File.ReadAllLines(Terminal.SettingsFile));
                Terminal.Answer("OK", "", "");
                t.MouseUp("btnM1", MouseButtons.Right);
                Assert.Equal("M1", t.Text("btnM1"));
                Assert.DoesNotContain(File.ReadAllLines(Terminal.SettingsFile), l => l.StartsWith("M1 ") || l.StartsWith("M1N"));
                t.MouseUp("btnM1", MouseButtons.Left);
                Assert.Equal("AT\r\n", t.Text("txtTX"));
            }
        }

        [Fact]
        public void RXViewEscapesBreaksAtTheMarkerShowsHexAndClears()
        {
            using (Terminal t = new Terminal())
            {
                CheckBox hex = t.Get<CheckBox>("chkRXHexView");
                hex.Checked = true;
                Assert.False(hex.Checked);
                t.Call("UpdateRX", "OK\r\nGO\r\n");
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "OK\\r\\nGO\\r\\n"));
                Assert.Equal("8", t.Text("lblRXCount"));
                t.Get<ComboBox>("cmbNewline").SelectedIndex = 1;
                Assert.Equal("OK\\r\\n\r\nGO\\r\\n\r\n", t.Text("txtRX"));
                t.Get<ComboBox>("cmbNewline").SelectedIndex = 0;
                Assert.Equal("OK\\r\\nGO\\r\\n", t.Text("txtRX"));
                hex.Checked = true;
                Assert.Equal("4F-4B-0D-0A-47-4F-0D-0A", t.Text("txtRX"));
                t.Call("UpdateRX", "\x01");
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "4F-4B-0D-0A-47-4F-0D-0A-01"));
                hex.Checked = false;
                Assert.Equal("OK\\r\\nGO\\r\\n\\x01", t.Text("txtRX"));
                t.Click("btnClearRX");
                Assert.Equal("", t.Text("txtRX"));
                Assert.Equal("0", t.Text("lblRXCount"));
            }
        }

        [Fact]
        public void TXViewTogglesHexAndClears()
        {
            using (Terminal t = Connected(""))
            {
                CheckBox hex = t.Get<CheckBox>("chkHex");
                hex.Checked = true;
                Assert.False(hex.Checked);
                t.Send("HI");
                hex.Checked = true;
                Assert.Equal("48-49", t.Text("txtTX"));
                t.Send("!");
                Assert.Equal("48-49-21", t.Text("txtTX"));
                hex.Checked = false;
                Assert.Equal("HI!", t.Text("txtTX"));
                t.Click("btnClearTX");
                Assert.Equal("", t.Text("txtTX"));
                Assert.Equal("0", t.Text("lblTXCount"));
            }
        }

        [Fact]
        public void CopyMenuCopiesFourFormsFromBothViews()
        {
            using (Terminal t = new Terminal())
            {
                t.Call("UpdateRX", "A\r\n");
                t.Get<ComboBox>("cmbNewline").SelectedIndex = 1;
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "A\\r\\n\r\n"));
                foreach (bool hexView in new[] { false, true })
                {
                    t.Get<CheckBox>("chkRXHexView").Checked = hexView;
                    string[] copied = t.Get<ContextMenuStrip>("cmsRX").Items.Cast<ToolStripItem>().Select(item =>
                    {
                        t.Raise("cmsRX", "OnItemClicked", new ToolStripItemClickedEventArgs(item));
                        return Clipboard.GetText();
                    }).ToArray();
                    Assert.Equal(new[] { "A\r\n", "A\\r\\n", "41-0D-0A", "410D0A" }, copied);
                }
                // A backslash, a quote and a character above 0xFF come back as they were received.
                t.Get<CheckBox>("chkRXHexView").Checked = false;
                t.Click("btnClearRX");
                t.Call("UpdateRX", "\\n\"\u0101");
                Assert.True(Terminal.Pump(() => t.Text("txtRX") == "\\\\n\\\"\\u0101"));
                t.Raise("cmsRX", "OnItemClicked", new ToolStripItemClickedEventArgs(t.Get<ContextMenuStrip>("cmsRX").Items[0]));
                Assert.Equal("\\n\"\u0101", Clipboard.GetText());
                t.Get<CheckBox>("chkRXHexView").Checked = true;
                Assert.Equal("5C-6E-22-3F", t.Text("txtRX"));
            }
        }

        [Fact]
        public void UpdateFlashSendsFMOnlyWithAFileChosen()
        {
            string firmware = Path.Combine(Path.GetTempPath(), "firmware-test.bin");
            File.WriteAllBytes(firmware, new byte[] { 1, 2, 3 });
            using (Terminal t = Connected(""))
            {
                Terminal.Answer("Cancel");
                t.Click("btnELNEDEXFlash");
                Assert.Equal("", t.Text("txtTX"));
                Terminal.Answer("Open", firmware);
                t.Click("btnELNEDEXFlash");
                Assert.Equal("FM\r\n", t.Text("txtTX"));
                Assert.Equal(firmware, t.Get<string>("FlashPath"));
            }
        }

        [Fact]
        public void EscapeAndUnescapeRules()
        {
            using (Terminal t = new Terminal(""))
            {
                Assert.Equal("\0\a\b\f\t\r\n\v", t.Call("ToUnEscapeString", "\\0\\a\\b\\f\\t\\r\\n\\v"));
                Assert.Equal("\x02" + "AB\x4a\x4a", t.Call("ToUnEscapeString", "\\x02AB\\x4a\\x4A"));
                Assert.Equal("\\ \\xZZ \\q \\n", t.Call("ToUnEscapeString", "\\\\ \\xZZ \\q \\x5cn"));
                Assert.Equal("\\'\\\"\\\\\\0\\a\\b\\f\\n\\r\\t\\v", t.Call("ToEscapeString", "'\"\\\0\a\b\f\n\r\t\v"));
                Assert.Equal("'\"\\\0\a\b\f\n\r\t\v", t.Call("ToUnEscapeString", "\\'\\\"\\\\\\0\\a\\b\\f\\n\\r\\t\\v"));
                Assert.Equal("A~\\x1b\\x7f\\xe9\\u0100", t.Call("ToEscapeString", "A~\x1b\x7f\u00e9\u0100"));
                Assert.Equal("\u0100" + "0", t.Call("ToUnEscapeString", "\\u01000"));
            }
        }

        [Fact]
        public void SendDataWithoutTransportDoesNothing()
        {
            using (Terminal t = new Terminal(""))
            {
                t.Call("SendData", "X");
                Assert.Equal("", t.Text("txtTX"));
                Assert.Equal("0", t.Text("lblTXCount"));
            }
        }
    }
}
