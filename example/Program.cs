/*
 * Wraps the user name and password arguments in a credential and the login URL in a session, then
 * prints the server URI taken from that URL and the user name.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Login;
using Strings;

namespace Security.Example
{
	/// <summary>
	/// Plays a login client: Example.exe loginUrl userName password.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			var properties = new Dictionary<string, string> { { StringLookup.Get(18), args[1] }, { StringLookup.Get(38), args[2] } };
			var credential = new ClientCredential(properties);
			var session = new SessionInfo(Guid.NewGuid(), "", args[0]);
			Console.WriteLine(session.ServerUri);
			Console.WriteLine(credential.UserName);
		}
	}
}
