using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Teamcenter.Soa.Exceptions;
using Xunit;

namespace Teamcenter.Soa.Client
{
    public class EnvironmentRegistryTests
    {
        /// <summary>
        /// Left-aligns the name in 16 columns, the server URL in 80 and the SSO URL in 15, and
        /// right-aligns the application ID in 16, so "prod" is followed by 12 spaces.
        /// </summary>
        private static readonly String FORMAT_SSO = "{0,-16} {1,-80} {2,-15} {3,16}";

        /// <summary>
        /// Points the proxy stand-in at stubs/environments.xml, copied beside the tests.
        /// </summary>
        [ModuleInitializer]
        internal static void UseStubEnvironments()
        {
            System.Environment.SetEnvironmentVariable("PROXY_ENVIRONMENTS", Path.Combine(AppContext.BaseDirectory, "environments.xml"));
        }

        [Fact]
        public void ListsAllEnvironmentsUnderTheSSOHeaderNumberedFromOne()
        {
            IList<TccsEnvInfo> envs = TccsEnvInfo.GetAllEnvironments();
            Assert.Equal(new[] { "prod", "dev" }, envs.Select(env => env.Name));

            // Splitting on '\n' expects bare newlines, so the header can end in the column title,
            // and a trailing newline leaves an empty last piece.
            String[] lines = TccsEnvInfo.ListEnvironments(envs).Split('\n');
            Assert.StartsWith("  #  Environment Name ", lines[0]);
            Assert.EndsWith(" SSO Login URL     Application ID", lines[0]);
            Assert.Equal("  1: " + envs[0].DetailedDescription, lines[1]);
            Assert.Equal("  2: " + envs[1].DetailedDescription, lines[2]);
            Assert.Equal("", lines[3]);
        }

        [Fact]
        public void DescribesA4TierSSOAndA2TierEnvironment()
        {
            TccsEnvInfo prod = TccsEnvInfo.GetEnvironment("prod");
            Assert.Equal("tccs://prod", prod.TeamcenterPath);
            Assert.Equal("prod (4Tier,SSO)", prod.BriefDescription);
            Assert.Equal(String.Format(FORMAT_SSO, "prod", "http://127.0.0.1:18080/tc/", "http://127.0.0.1:18080/sso", "BackEndClient"),
                prod.DetailedDescription);

            TccsEnvInfo dev = TccsEnvInfo.GetEnvironment("dev");
            Assert.False(dev.IsSSOEnabled);
            Assert.Equal("dev (2Tier)", dev.BriefDescription);
            // A 2-tier environment describes itself by its name padded to 16 and its server path,
            // with no SSO columns.
            Assert.Equal(String.Format("{0,-16} {1}", "dev", "C:\\tc\\bin\\tcserver"), dev.DetailedDescription);
        }

        [Fact]
        public void ThrowsForANameThatIsNotRegistered()
        {
            TSPException e = Assert.Throws<TSPException>(() => TccsEnvInfo.GetEnvironment("nowhere"));
            Assert.Contains(" 'nowhere' does not exist ", e.Message);
        }

        [Fact]
        public void ListsNonSSOEnvironmentsUnderTheNarrowHeader()
        {
            TccsEnvInfo dev = TccsEnvInfo.GetEnvironment("dev");
            String[] lines = TccsEnvInfo.ListEnvironments(new List<TccsEnvInfo> { dev }).Split('\n');
            Assert.StartsWith("  #  Environment Name ", lines[0]);
            Assert.DoesNotContain("SSO", lines[0]);
            Assert.Equal("  1: " + dev.DetailedDescription, lines[1]);
        }
    }
}
