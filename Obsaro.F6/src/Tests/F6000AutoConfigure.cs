/*
 * Sends the instrument one extended basic configuration built from the test: the slave address and
 * a fixed subnet mask, the test's source mask, and a source name for each terminal position. Each
 * source writes its channel ID into every terminal position it spans, so a source at position 3
 * spanning 2 names entries 3 and 4.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using System.Net;

namespace Obsaro.F6.Tests
{
    public class F6000AutoConfigure
    {
        private F6000AutoConfigure()
        {
        }

        public static void ConfigureInstrument(FInstrument oInstrument, TestBase oTest, bool bIsStateSimul)
        {
            ProtestExtendedBasicConfiguration oConfig = new ProtestExtendedBasicConfiguration();

            // an instrument without a slave (the F63X0 reached directly) has no slave address: 0.0.0.0
            oConfig.SlaveIP = string.IsNullOrEmpty(oInstrument.SlaveIP) ? IPAddress.Any : IPAddress.Parse(oInstrument.SlaveIP);
            oConfig.SlaveSubnetMask = IPAddress.Parse("255.0.0.0");
            oConfig.SlaveSourceMask = oTest.Configuration.GetSourceMask();

            // The first twelve names are blanked first, so positions not covered by a source go
            // out empty.
            for (int i = 0; i < 12; i++)
                oConfig.SourceNames[i] = string.Empty;

            foreach (Source oSource in oTest.Sources)
            {
                SourceConfig oSourceConfig = oSource.Config;
                string sName = oTest.Sources[oSource.Index].ChannelID;
                for (int k = 0; k < oSourceConfig.TerminalSpan; k++)
                    oConfig.SourceNames[oSourceConfig.TerminalPosition + k] = sName;
            }

            oConfig.Execute(oInstrument.Channel);
        }
    }
}
