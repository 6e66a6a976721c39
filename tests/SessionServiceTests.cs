using System;
using System.Diagnostics;
using Teamcenter.Net.TcServerProxy.Client;
using Teamcenter.Services.Loose.Core._2021_12.Session;
using Teamcenter.Soa.Client;
using Teamcenter.Soa.Common;
using Xunit;

namespace Teamcenter.Services.Loose.Core
{
    /// <summary>
    /// Runs the Session service of the 4-tier environment against the server stand-in at its
    /// endpoint, one test at a time.
    /// </summary>
    public class SessionServiceTests : IDisposable
    {
        private SessionServer server;
        private SessionService session;

        public SessionServiceTests()
        {
            TccsEnvInfo prod = TccsEnvInfo.GetEnvironment("prod");
            server = new SessionServer(Connection.getEnvironment(prod.Name).GetService("tcserver").GetProperty("endpoint"));
            session = new SessionService(prod.TeamcenterPath);
        }

        public void Dispose()
        {
            server.Stop();
        }

        [Fact]
        public void AddsClientAndNamedPolicies()
        {
            AddPoliciesResponse response = session.AddObjectPropertyPolicies(
                new ObjectPropertyPolicy[] { new ObjectPropertyPolicy(), new ObjectPropertyPolicy() }, new String[] { "Default" });
            // The server's policy list starts empty, so the client policies get the IDs Count+1,
            // first 1 and then 2, and the named one keeps its name. Because the request has child
            // elements, no PartialErrors element is sent.
            Assert.Equal(new[] { "ClientPolicy1", "ClientPolicy2", "Default" }, response.PolicyIDs);
            Assert.Null(response.PartialErrors);
        }

        [Fact]
        public void AnswersAPartialErrorWhenBothListsAreEmpty()
        {
            AddPoliciesResponse response = session.AddObjectPropertyPolicies(new ObjectPropertyPolicy[0], new String[0]);
            Assert.Empty(response.PolicyIDs);
            Assert.Equal(new[] { "Either list of policies can be empty but not both." }, response.PartialErrors.Messages);
        }

        [Fact]
        public void SleepsOnTheServerForTheSecondsGiven()
        {
            Stopwatch watch = Stopwatch.StartNew();
            String answer = session.TcServerSleep(1);
            Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(1));
            Assert.Equal("Slept 1 seconds on the server", answer);
        }

        [Fact]
        public void LogsOut()
        {
            Assert.True(session.Logout(new String[] { "client" }));
        }
    }
}
