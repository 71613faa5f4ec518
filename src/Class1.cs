/*
 * Defines serializable carriers for a login exchange: a client context with an optional message, a
 * credential with user name and password, header name constants, a remoting exception and a
 * per-session record. ClientContext and ClientCredential each keep a string map and fill their
 * typed fields from it on first read, using keys from StringLookup, then cache the value.
 * SessionInfo holds session identity and addresses in public fields and records activity in UTC
 * through UpdateStatus.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using Strings;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Login
{
	[Serializable]
	public class ClientContext
	{
		private readonly IDictionary<string, string> m_items;

		private string m_message;

		public ClientContext()
		{
			m_items = new Dictionary<string, string>();
		}

		public ClientContext(string message)
		{
			m_items = new Dictionary<string, string>();
			m_message = message;
		}

		public ClientContext(IDictionary<string, string> properties)
		{
			// The supplied dictionary is kept as is, so later changes through AddProfile
			// show up in the caller's map. A null argument makes Message, GetContext and
			// AddProfile throw.
			m_items = properties;
		}

		/// <summary>
		/// An explicit message takes precedence, so the map entry is read only when message is
		/// null.
		/// </summary>
		public ClientContext(string message, IDictionary<string, string> properties)
		{
			m_message = message;
			m_items = properties;
		}

		public string Message
		{
			get
			{
				// TryGetValue writes null into m_message when the key is absent, so the lookup
				// repeats on every read until a value appears.
				if (m_message == null)
				{
					m_items.TryGetValue(StringLookup.Get(0), out m_message);
				}
				return m_message;
			}
			set
			{
				m_message = value;
			}
		}

		public object GetContext(string key)
		{
			// A missing key throws KeyNotFoundException rather than returning null.
			return m_items[key];
		}

		public void AddProfile(string key, string profile)
		{
			// Overwrites any existing entry; once Message has cached a value, changing its map key
			// here does not alter Message.
			m_items[key] = profile;
		}
	}

	[Serializable]
	public class ClientCredential
	{
		private readonly IDictionary<string, string> m_items;

		private string m_password;

		private string m_username;

		public ClientCredential()
		{
			m_items = new Dictionary<string, string>();
		}

		public ClientCredential(string username, string password)
		{
			m_items = new Dictionary<string, string>();
			m_username = username;
			m_password = password;
		}

		public ClientCredential(string username, string password, IDictionary<string, string> properties)
		{
			m_username = username;
			m_password = password;
			m_items = properties;
		}

		/// <summary>
		/// Both fields start null, so UserName and Password come from the map on first read.
		/// </summary>
		public ClientCredential(IDictionary<string, string> properties)
		{
			m_items = properties;
		}

		public string UserName
		{
			get
			{
				// The indexer throws KeyNotFoundException if the key is missing; after caching,
				// later SetCredential calls for that key are not seen here.
				return m_username ?? (m_username = m_items[StringLookup.Get(18)]);
			}
		}

		public string Password
		{
			get
			{
				return m_password ?? (m_password = m_items[StringLookup.Get(38)]);
			}
		}

		public string GetCredential(string key)
		{
			return m_items[key];
		}

		public void SetCredential(string key, string credential)
		{
			m_items[key] = credential;
		}
	}

	public class MessageHeaders
	{
		public const string SessionID = "SESSIONID";

		public const string MethodName = "METHODNAME";

		public const string LoginUserID = "LOGINUSERID";
	}

	[Serializable]
	public class SecureRemotingException : RemotingException, ISerializable
	{
		public SecureRemotingException()
		{
		}

		public SecureRemotingException(string message)
			: base(message)
		{
		}

		public SecureRemotingException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// This constructor lets the exception be rebuilt when it is deserialized across a remoting
		/// boundary.
		/// </summary>
		protected SecureRemotingException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
	}

	public class SessionInfo
	{
		public Guid SessionId;

		public string ServerUri;

		public string SharedKey;

		public string HostUri;

		public string LoginUrl;

		public string ServerUrl;

		public Guid UserId;

		public string ClientIP;

		public string ClientType;

		/// <summary>
		/// Starts true in both constructors and turns false only through UpdateStatus.
		/// </summary>
		public bool IsFirstPing;

		public DateTime LastActiveTime;

		/// <summary>
		/// ServerUri and LoginUrl stay null with this constructor.
		/// </summary>
		public SessionInfo(Guid sessionId, string sharedKey, string hostUri, string clientIP)
		{
			IsFirstPing = true;
			SessionId = sessionId;
			SharedKey = sharedKey;
			HostUri = hostUri;
			ClientIP = clientIP;
			LastActiveTime = DateTime.UtcNow;
		}

		/// <summary>
		/// ServerUri is derived from loginUrl through Address.GetUrlHead; HostUri and ClientIP stay
		/// null.
		/// </summary>
		public SessionInfo(Guid sessionId, string sharedKey, string loginUrl)
		{
			IsFirstPing = true;
			SessionId = sessionId;
			SharedKey = sharedKey;
			LoginUrl = loginUrl;
			ServerUri = GetUrlHead(loginUrl);
			LastActiveTime = DateTime.UtcNow;
		}

		public static string GetUrlHead(string url)
		{
			return Address.GetUrlHead(url);
		}

		public Guid GetSessionId()
		{
			return SessionId;
		}

		public string GetServerUri()
		{
			return ServerUri;
		}

		public string GetSharedKey()
		{
			return SharedKey;
		}

		public string GetLoginUrl()
		{
			return LoginUrl;
		}

		public DateTime GetLastActiveTime()
		{
			return LastActiveTime;
		}

		/// <summary>
		/// Call on each ping so LastActiveTime tracks the latest activity.
		/// </summary>
		public void UpdateStatus()
		{
			LastActiveTime = DateTime.UtcNow;
			IsFirstPing = false;
		}
	}
}
