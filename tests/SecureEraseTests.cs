using System;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    public class SecureEraseTests
    {
        [Fact]
        public void probe()
        {
            Assert.Equal("x", Application.StartupPath + " | " + Environment.CurrentDirectory + " | " + AppDomain.CurrentDomain.BaseDirectory);
        }
    }
}
