using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    public class HealthTests
    {
        static string shown(Health page, string field)
        {
            return ((Label)typeof(Health).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).Text;
        }

        // 100 GiB at 3000 cycles and WAF 2 is rated for 150000 GB of writes.
        [Theory]
        [InlineData(80, 900, -1, 80, "Good")]             // the drive's own figure wins
        [InlineData(50, -1, -1, 50, "Good")]
        [InlineData(-1, 2100, -1, 30, "Warning")]         // 1 - 2100/3000
        [InlineData(-1, 3500, -1, 0, "Critical")]         // average past PE_Cycle pins 0
        [InlineData(-1, -1, 144000L * 1024, 4, "Critical")] // 144000 of 150000 GB written
        [InlineData(-1, -1, 300000L * 1024, 0, "Critical")] // used is capped at 100
        [InlineData(10, -1, -1, 10, "Critical")]
        public void update_info_shows_remaining_life_and_state(int remain_life, int average, long twb, int percent, string state)
        {
            Language language = new Language(0);
            Health page = new Health();
            page.library = new Library();
            DeviceData data = new DeviceData();
            data.SMART_RemainLife = remain_life;
            data.SMART_AverageErase = average;
            data.SMART_TWB = twb;
            data.PE_Cycle = 3000;
            data.WAF = 2;
            data.TotalNumberOfBytes = 100UL * 1024 * 1024 * 1024;

            page.update_info(data, language);

            Assert.Equal(((decimal)percent / 100).ToString("P"), shown(page, "label_percent"));
            Assert.Equal(language.readString(state), shown(page, "label_state"));
        }

        [Fact]
        public void smart_button_calls_display_smart()
        {
            bool called = false;
            Health page = new Health();
            page.library = new Library();
            page.smart_info = () => called = true;
            page.initial(new Language(0));
            page.Show();

            ((Button)typeof(Health).GetField("button_smart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).PerformClick();

            Assert.True(called);
            Assert.Equal("", shown(page, "label_percent"));
            page.Close();
        }
    }
}
