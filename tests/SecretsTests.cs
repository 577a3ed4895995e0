/*
 * Checks that the generated protobuf secret messages round-trip through binary form, print the
 * expected JSON text, and keep unknown fields when they are parsed and written again.
 */
using System.Linq;
using Google.Protobuf;
using Velravex.Secrets;
using Xunit;

namespace Velravex.Tests
{
    public class SecretsTests
    {
        [Fact]
        public void SecretSiteInfoRoundTrips()
        {
            var info = new SecretSiteInfo { IsSignupMaskingEnabled = true, IsLoginMaskingEnabled = true, ProxyServer = "proxy.example:8080" };

            // Equality after ParseFrom compares every field, so a field lost in the binary round
            // trip fails the test.
            Assert.Equal(info, SecretSiteInfo.Parser.ParseFrom(info.ToByteArray()));
            Assert.Equal("{ \"isSignupMaskingEnabled\": true, \"isLoginMaskingEnabled\": true, \"proxyServer\": \"proxy.example:8080\" }", info.ToString());
        }

        [Fact]
        public void SecretUserBreachInfoRoundTrips()
        {
            var info = new SecretUserBreachInfo { Email = "a@example.com", BreachDateTime = 1700000000, BreachState = SecretUserBreachInfo.Types.BreachState.Fixed, SourceId = 3 };

            Assert.Equal(info, SecretUserBreachInfo.Parser.ParseFrom(info.ToByteArray()));
            // Following protobuf's JSON mapping, the int64 BreachDateTime prints as a quoted
            // string and the enum prints by its full value name.
            Assert.Equal("{ \"email\": \"a@example.com\", \"breachDateTime\": \"1700000000\", \"breachState\": \"BREACH_STATE_FIXED\", \"sourceId\": 3 }", info.ToString());
        }

        [Fact]
        public void UnknownFieldsSurviveParseAndWrite()
        {
            // Field 12 is known to neither message; SecretSiteInfo also does not know field 10.
            var bytes = new SecretUserBreachInfo { SourceId = 7, Login = "me" }.ToByteArray().Concat(new byte[] { 0x60, 0x05 }).ToArray();

            // The rewrite must match the input byte for byte, so any field the parser does not
            // know has to be kept exactly as it was read.
            Assert.Equal(bytes, SecretUserBreachInfo.Parser.ParseFrom(bytes).ToByteArray());
            Assert.Equal(bytes, SecretSiteInfo.Parser.ParseFrom(bytes).ToByteArray());
        }
    }
}
