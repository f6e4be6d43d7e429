using FennoRen.IntegrationTools.Sms.Helpers;
using Xunit;

namespace AgentTests
{
    public class HelperTests
    {
        [Fact]
        public void DecryptsTripleDesCredentialsAsOpensslMakesThem()
        {
            // Made with: printf alice | openssl enc -des-ede -K <md5 of the key text> -nosalt -a
            Assert.Equal("alice", new BpaDataCrypt().DecryptString3DES("XsWhkrc3p5g=", AgentTestEnvironment.CredentialKey));
        }

        [Fact]
        public void EscapesTheCharactersRfc3986Reserves()
        {
            Assert.Equal("Hi%20%28you%29%21%20a%2Ab%27c%26d%2B", FormatHelper.EscapeUriDataStringRfc3986("Hi (you)! a*b'c&d+"));
        }
    }
}
