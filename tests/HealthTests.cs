/*
 * Checks how Health turns SMART figures into a remaining-life percentage and a state, how
 * SmartForm's RD report gives rated writes in TB, and that the SMART button hands control to
 * smart_info. Each case builds a DeviceData by hand, calls update_info and reads private labels
 * through reflection. The report test saves through the form's own dialog into a temp file and
 * searches its text.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    public class HealthTests
    {
        /// <summary>
        /// Returns the Text of the named private Label field of the page.
        /// </summary>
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
            // SMART_TWB counts 1024 units per GB, so 144000L * 1024 is 144000 GB against the
            // 150000 GB rating: 96 % used, 4 % left.
            data.SMART_TWB = twb;
            data.PE_Cycle = 3000;
            data.WAF = 2;
            // 100 GiB with PE 3000 and WAF 2 gives 100 * 3000 / 2 = 150000 GB of rated writes.
            data.TotalNumberOfBytes = 100UL * 1024 * 1024 * 1024;

            page.update_info(data, language);

            // The expected text is built with the same "P" format under the current culture, so
            // the check holds whatever the percent style.
            Assert.Equal(((decimal)percent / 100).ToString("P"), shown(page, "label_percent"));
            // The state key is passed through language, so the label is compared with its
            // translated text for language 0.
            Assert.Equal(language.readString(state), shown(page, "label_state"));
        }

        // RD mode's report, saved through its dialog. 16 MB at 3000 cycles is 46 GB, with WAF 2
        // rated for 23 GB, 0.02 TB, of which 15 GB written is 65.22 %. Rated writes under 1 GB
        // give no TB and no percentage.
        [Theory]
        [InlineData(16UL * 1048576, "TBW : 0.02 TB", 15.0 / 23)]
        [InlineData(256UL * 1024, "TBW : 0.00 TB", -1)]
        public void smart_report_gives_rated_writes_in_tb(ulong capacity, string tbw, double used)
        {
            // A fresh GUID in the name keeps report files from different runs apart.
            string file = Path.Combine(Path.GetTempPath(), "report_" + Guid.NewGuid().ToString("N") + ".txt");
            SmartForm page = new SmartForm();
            page.rd_mode = true;
            DeviceData data = new DeviceData();
            data.TotalNumberOfBytes = capacity;
            data.WAF = 2;
            // 15360 is 15 GB in the same units, the written share in the report's percentage.
            data.SMART_TWB = 15360;
            page.update_info(data, new Language(0));
            page.Show();
            // The save dialog that the click opens is answered with file while this using block is
            // open.
            using (Dialogs.answer(page, file))
                ((Button)typeof(SmartForm).GetField("button_report", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).PerformClick();
            page.Close();

            // -1 marks the case with too little rated writing, where "N/A" is expected.
            string percentage = (used == -1) ? "N/A" : ((decimal)used).ToString("P");
            Assert.Contains(tbw + Environment.NewLine + "Percentage : " + percentage, File.ReadAllText(file));
            File.Delete(file);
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
            // update_info never ran, so the percentage label is still empty.
            Assert.Equal("", shown(page, "label_percent"));
            page.Close();
        }
    }
}
