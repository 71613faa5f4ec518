/*
 * Checks with xUnit that credentials and contexts work on the caller's own dictionary, that
 * sessions derive their server URI from the URL they are given, that UpdateStatus ends the first
 * ping and stamps UTC time, and that exceptions and credentials survive a BinaryFormatter round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PELDEBEX.ServerCluster.Login;
using Strings;
using Xunit;

namespace Security.Tests
{
	public class SecurityTests
	{
		[Fact]
		public void CredentialReadsAndWritesTheCallersMap()
		{
			var map = new Dictionary<string, string> { { StringLookup.Get(18), "alice" }, { StringLookup.Get(38), "secret" } };
			var credential = new ClientCredential(map);
			credential.SetCredential("token", "t1");

			Assert.Equal("alice", credential.UserName);
			Assert.Equal("secret", credential.Password);
			// SetCredential writes into the same dictionary that was passed to the constructor, so
			// the caller's map gains the token entry.
			Assert.Equal("t1", map["token"]);
			// An empty map has no user-name key, so reading UserName throws instead of returning
			// null.
			Assert.Throws<KeyNotFoundException>(() => new ClientCredential(new Dictionary<string, string>()).UserName);
		}

		[Fact]
		public void ContextKeepsTheMessageFromItsMapAndWritesProfilesThrough()
		{
			var map = new Dictionary<string, string> { { StringLookup.Get(0), "welcome" } };
			var context = new ClientContext(map);
			Assert.Equal("welcome", context.Message);
			// Removing the key after Message was read leaves Message unchanged, while AddProfile
			// still writes through to the live map.
			map.Remove(StringLookup.Get(0));
			context.AddProfile("role", "admin");

			Assert.Equal("welcome", context.Message);
			Assert.Equal("admin", map["role"]);
			Assert.Equal("admin", context.GetContext("role"));
			Assert.Throws<KeyNotFoundException>(() => context.GetContext("missing"));
		}

		[Fact]
		public void ClientSessionTakesTheServerUriFromTheLoginUrl()
		{
			var session = new SessionInfo(Guid.NewGuid(), "key", "tcp://login.example:8085/LoginService.rem");

			Assert.Equal("tcp://login.example:8085", session.ServerUri);
			Assert.Equal("tcp://login.example:8085/LoginService.rem", session.LoginUrl);
		}

		[Fact]
		public void UpdateStatusEndsTheFirstPingAndStampsUtcNow()
		{
			var session = new SessionInfo(Guid.NewGuid(), "key", "tcp://client.example:9001/Host.rem", "127.0.0.1");
			// DateTime.MinValue has Unspecified kind, so the later Kind check shows that
			// UpdateStatus replaced it.
			session.LastActiveTime = DateTime.MinValue;
			session.UpdateStatus();

			Assert.Null(session.ServerUri);
			Assert.False(session.IsFirstPing);
			Assert.Equal(DateTimeKind.Utc, session.LastActiveTime.Kind);
			Assert.InRange(DateTime.UtcNow - session.LastActiveTime, TimeSpan.Zero, TimeSpan.FromMinutes(1));
		}

		[Fact]
		public void UrlWithoutPathComesBackWhole()
		{
			Assert.Equal("tcp://login.example:8085", SessionInfo.GetUrlHead("tcp://login.example:8085"));
		}

		[Fact]
		public void ExceptionAndCredentialCrossTheRemotingBoundary()
		{
			var exception = RoundTrip(new SecureRemotingException("denied", new InvalidOperationException("inner")));
			var credential = RoundTrip(new ClientCredential("alice", "secret"));

			Assert.Equal("denied", exception.Message);
			Assert.Equal("inner", exception.InnerException.Message);
			Assert.Equal("alice", credential.UserName);
			Assert.Equal("secret", credential.Password);
		}

		private static T RoundTrip<T>(T value)
		{
			var formatter = new BinaryFormatter();
			using (var stream = new MemoryStream())
			{
				formatter.Serialize(stream, value);
				// Rewinds to the start before deserializing, since Serialize leaves the position
				// at the end of the written bytes.
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}
	}
}
