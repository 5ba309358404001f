// Replacement for the session data component managers of the T&M framework's internal
// utilities (not available here): each reads or writes a named data component of a session
// (a string value; a missing or unreadable one gives its default).
using System;
using System.Globalization;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMFramework.InternalUtils
{
	/// <summary>
	/// Keeps each session setting as a named string data component on an IviSession. The
	/// per-driver-type classes pass a component name to the shared GetValue and SetValue; SetValue
	/// overwrites an existing component or adds one, and throws for a null session. Typed reads
	/// parse that string and fall back to a default when it is absent or cannot be parsed, so a
	/// Timeout of "3 s" reads as 5000 and a Reset of "FALSE" reads as false.
	/// </summary>
	public class SessionDriverTypeManager
	{
		// Data component names.
		internal const string SessionType = "SessionType";
		internal const string Prefix = "Prefix";
		internal const string TypeName = "TypeName";
		internal const string IdQuery = "IdQuery";
		internal const string Reset = "Reset";
		internal const string Locked = "Locked";
		internal const string OpenTimeout = "OpenTimeout";
		internal const string Timeout = "Timeout";

		// Defaults: id query and reset on, no lock, 2 s to open, 5 s an I/O operation.
		internal const int DefaultOpenTimeout = 2000;
		internal const int DefaultTimeout = 5000;

		// The session type string (ConfigStoreUtils.SessionDriverTypeString), written by FinishPage.
		public static void SetSessionTypeDataComponentValue(IviSession session, string value)
		{
			SetValue(session, SessionType, value);
		}

		// The value of the named data component, null when the session has none.
		internal static string GetValue(IviSession session, string name)
		{
			IviDataComponent c = session == null ? null : session.DataComponents[name];
			return c == null ? null : c.Value;
		}

		internal static void SetValue(IviSession session, string name, string value)
		{
			if (session == null)
			{
				throw new ArgumentNullException("session");
			}
			IviDataComponent c = session.DataComponents[name];
			if (c == null)
			{
				session.DataComponents.Add(new IviDataComponent(name, value));
			}
			else
			{
				c.Value = value;
			}
		}

		internal static bool GetBool(IviSession session, string name, bool defaultValue)
		{
			bool b;
			return bool.TryParse(GetValue(session, name), out b) ? b : defaultValue;
		}

		internal static int GetInt(IviSession session, string name, int defaultValue)
		{
			int i;
			return int.TryParse(GetValue(session, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
	}

	public class VxipnpSessionDriverTypeManager
	{
		public static string GetPrefixDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetValue(session, SessionDriverTypeManager.Prefix); }
		public static void SetPrefixDataComponentValue(IviSession session, string value) { SessionDriverTypeManager.SetValue(session, SessionDriverTypeManager.Prefix, value); }
		// Namespace + "." + class of the driver's wrapper.
		public static string GetTypeNameDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetValue(session, SessionDriverTypeManager.TypeName); }
		public static void SetTypeNameDataComponentValue(IviSession session, string value) { SessionDriverTypeManager.SetValue(session, SessionDriverTypeManager.TypeName, value); }
		public static bool GetIdQueryDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetBool(session, SessionDriverTypeManager.IdQuery, true); }
		public static bool GetResetDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetBool(session, SessionDriverTypeManager.Reset, true); }
	}

	public class IviCSessionDriverTypeManager
	{
		public static string GetTypeNameDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetValue(session, SessionDriverTypeManager.TypeName); }
		public static void SetTypeNameDataComponentValue(IviSession session, string value) { SessionDriverTypeManager.SetValue(session, SessionDriverTypeManager.TypeName, value); }
		public static bool GetIdQueryDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetBool(session, SessionDriverTypeManager.IdQuery, true); }
		public static bool GetResetDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetBool(session, SessionDriverTypeManager.Reset, true); }
	}

	public class IviComSessionDriverTypeManager
	{
		public static bool GetIdQueryDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetBool(session, SessionDriverTypeManager.IdQuery, true); }
		public static bool GetResetDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetBool(session, SessionDriverTypeManager.Reset, true); }
	}

	public class DirectIoSessionDriverTypeManager
	{
		// Milliseconds.
		public static int GetOpenTimeoutDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetInt(session, SessionDriverTypeManager.OpenTimeout, SessionDriverTypeManager.DefaultOpenTimeout); }
		public static bool GetLockedDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetBool(session, SessionDriverTypeManager.Locked, false); }
		public static int GetTimeoutDataComponentValue(IviSession session) { return SessionDriverTypeManager.GetInt(session, SessionDriverTypeManager.Timeout, SessionDriverTypeManager.DefaultTimeout); }
	}
}
