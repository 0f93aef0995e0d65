/*
 * Connects an FInstrument2253 to a test set started on a pseudo-terminal with two boxes, and
 * checks what the loaded driver reports: connection state, model, revision, firmware version and
 * configuration text.
 */
using System;
using Obsaro.F6.Interfaces;
using Obsaro.F6.Services;
using Xunit;

namespace Obsaro.Tests.F2KDriver
{
    /// <summary>
    /// The F2K driver as Obsaro.F6 loads it, against the test set stand-in.
    /// </summary>
    public class F2KDriverTests
    {
        [Fact]
        public void Connect_LoadsTheDriver_AndVerifiesTheTestSet()
        {
            using (F2KTestSet oSet = new F2KTestSet("--box", "08CD,01C2,0000,MASMSTVAI1BT", "--box", "08CD,01C3,0000,VBI2"))
            {
                FInstrument2253 oInstrument = new FInstrument2253(oSet.PortName);
                IInstrumentDriver oDriver = oInstrument.Driver;

                // Connect must succeed before any driver property is read.
                Assert.True(oInstrument.Connect());

                Assert.True(oDriver.IsConnected);
                Assert.Equal("2253", oDriver.Model);
                Assert.Equal("450", oDriver.Revision);
                // Revision "450" surfaces as version 4.50 in FWVersion.
                Assert.Equal(new Version(4, 50), oInstrument.FWVersion);
                // The configuration has one newline-terminated line per --box argument, in the
                // order the arguments were given.
                Assert.Equal("F2253 Rev. 450 (MA, SM, ST, VA, I1, BT) [0]\nF2253 Rev. 451 (VB, I2) [0]\n", oDriver.Configuration);
            }
        }
    }
}
