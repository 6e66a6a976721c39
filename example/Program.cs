using System;
using System.Collections.Generic;
using Teamcenter.Net.TcServerProxy.Client;
using Teamcenter.Services.Loose.Core;
using Teamcenter.Services.Loose.Core._2021_12.Session;
using Teamcenter.Soa.Client;
using Teamcenter.Soa.Common;
using Teamcenter.Soa.Exceptions;

// Lists the registered environments, then uses the Session service of the one named by the
// argument (the first registered one when none is given) against the server stand-in.
IList<TccsEnvInfo> envs = TccsEnvInfo.GetAllEnvironments();
Console.Write(TccsEnvInfo.ListEnvironments(envs));
foreach (TccsEnvInfo env in envs)
{
    Console.WriteLine(env.BriefDescription);
}
try
{
    TccsEnvInfo.GetEnvironment("unknown");
}
catch (TSPException e)
{
    Console.WriteLine(e.Message);
}
// With no argument this needs at least one registered environment.
TccsEnvInfo chosen = TccsEnvInfo.GetEnvironment(args.Length > 0 ? args[0] : envs[0].Name);
Console.WriteLine("Chosen: " + chosen.BriefDescription + " at " + chosen.TeamcenterPath);

SessionServer server = new SessionServer(Connection.getEnvironment(chosen.Name).GetService("tcserver").GetProperty("endpoint"));
SessionService session = new SessionService(chosen.TeamcenterPath);
AddPoliciesResponse added = session.AddObjectPropertyPolicies(
    new ObjectPropertyPolicy[] { new ObjectPropertyPolicy(), new ObjectPropertyPolicy() }, new String[] { "Default" });
Console.WriteLine("Policy IDs: " + String.Join(", ", added.PolicyIDs));
AddPoliciesResponse none = session.AddObjectPropertyPolicies(new ObjectPropertyPolicy[0], new String[0]);
Console.WriteLine("Partial error: " + String.Join("; ", none.PartialErrors.Messages));
Console.WriteLine("Sleep: " + session.TcServerSleep(1));
Console.WriteLine("Logout: " + session.Logout(new String[0]));
server.Stop();
