/*
 * Checks start-up with no settings file: accepting the disclaimer shows the form with default
 * prefix, postfix and newline lists and writes them to the settings file, while declining disposes
 * the form.
 */
using System.IO;
using Xunit;

namespace ZaldaTro.Tests
{
    public class StartTests
    {
        [Fact]
        public void AcceptedDisclaimerLoadsTheDefaultSettingsThatItWrites()
        {
            using (Terminal t = new Terminal())
            {
                Assert.True(t.Form.Visible);
                Assert.Equal(new[] { "", "\\x02" }, t.Items("cmbPrefix"));
                Assert.Equal(new[] { "", "\\r\\n", "\\r\\n\\x03" }, t.Items("cmbPostfix"));
                Assert.Equal(new[] { "", "\\r\\n", "\\r\\n\\x03" }, t.Items("cmbNewline"));
                Assert.Contains("Prefix :\\x02", File.ReadAllLines(Terminal.SettingsFile));
            }
        }

        [Fact]
        public void DeclinedDisclaimerClosesTheForm()
        {
            using (Terminal t = new Terminal(null, "Decline"))
            {
                // The form is disposed only after the declined dialog is answered, so the test
                // pumps until then.
                Terminal.Pump(() => t.Form.IsDisposed);
                Assert.False(t.Form.Visible);
            }
        }
    }
}
