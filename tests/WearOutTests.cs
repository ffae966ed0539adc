/*
 * Checks the valid spare-block share on WearOutForm, and the good-block ratio and life estimate on
 * WearOutForm_SD, from hand-built block counts. Zero blocks must show N/A rather than divide by
 * zero.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    public class WearOutTests
    {
        static string shown(Form page, string field)
        {
            return ((Label)page.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).Text;
        }

        /// <summary>
        /// spare goes to SMART_NOVSB and bad to SMART_RIBC; the average erase count stays at 300 in
        /// every case.
        /// </summary>
        static DeviceData blocks(int spare, int bad)
        {
            DeviceData data = new DeviceData();
            data.SMART_NOVSB = spare;
            data.SMART_RIBC = bad;
            data.SMART_AverageErase = 300;
            return data;
        }

        [Theory]
        [InlineData(200, 3, "98%")]   // 197 * 100 / 200, truncated
        [InlineData(0, 0, "N/A")]     // no valid spare blocks to divide by
        public void page_shows_the_valid_spare_share(int spare, int bad, string share)
        {
            using (WearOutForm page = new WearOutForm())
            {
                page.update_info(blocks(spare, bad), new Language(0));
                Assert.Equal("Valid Spare Blocks  :  " + share, shown(page, "label_valid_spare_block"));
            }
        }

        [Fact]
        public void sd_page_with_no_blocks_has_no_good_block_ratio()
        {
            using (WearOutForm_SD page = new WearOutForm_SD())
            {
                page.update_info(blocks(0, 0), new Language(0));
                Assert.Equal("Good Block Ratio  :  N/A", shown(page, "label_good_block_rate"));
                // Even with no blocks, the SD page shows 0.9 as remaining life in "P" format.
                Assert.Equal("Est. Life Remaining  :  " + 0.9m.ToString("P"), shown(page, "label_remain_life"));
            }
        }
    }
}
