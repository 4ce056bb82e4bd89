using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Transients.Tests
{
    public class StartTests : BarTest
    {
        [Fact]
        public void StartShowsTheBarAndMakesItsFolder()
        {
            Start();
            Assert.True(Bar.Visible);
            Assert.True(Directory.Exists(Main));
            Assert.Equal("true", Reg.GetValue("barClear"));
            Assert.True(Field<Timer>("timerSwitch").Enabled);
        }
    }
}
