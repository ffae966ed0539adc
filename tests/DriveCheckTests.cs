using System;
using System.IO;
using Xunit;

namespace BrinoMex.Tests
{
    /// <summary>
    /// DriveCheck.exe started under Mono in a folder laid out like the run folder, as
    /// MainForm.DoDriveCheck starts it.
    /// </summary>
    [Collection("drive tools")]
    public class DriveCheckTests : IDisposable
    {
        string folder = RunFolder.lay_out(Path.Combine(Path.GetTempPath(), "drivecheck_" + Guid.NewGuid().ToString("N")));

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Theory]
        [InlineData("Drive=9", "Smart OK")]
        [InlineData("Drive=7", "Smart Fail")]
        [InlineData("\"Drive=5 x\"", "Smart Fail")]
        [InlineData("Disk=9", "Smart Fail")]
        public void Prints_the_smart_state(string argument, string expected)
        {
            Assert.Equal(expected, RunFolder.run(folder, "DriveCheck.exe", argument).Trim());
        }
    }
}
