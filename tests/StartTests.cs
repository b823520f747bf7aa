using System.IO;
using System.Linq;
using System.Windows.Forms;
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
                Assert.Equal(new object[] { "", "\\x02" }, t.Get<ComboBox>("cmbPrefix").Items.Cast<object>());
                Assert.Equal(new object[] { "", "\\r\\n", "\\r\\n\\x03" }, t.Get<ComboBox>("cmbPostfix").Items.Cast<object>());
                Assert.Equal(new object[] { "", "\\r\\n", "\\r\\n\\x03" }, t.Get<ComboBox>("cmbNewline").Items.Cast<object>());
                Assert.Contains("Prefix :\\x02", File.ReadAllLines(Terminal.SettingsFile));
            }
        }

        [Fact]
        public void DeclinedDisclaimerClosesTheForm()
        {
            using (Terminal t = new Terminal(null, "Decline"))
            {
                Terminal.Pump(() => t.Form.IsDisposed);
                Assert.False(t.Form.Visible);
            }
        }
    }
}
