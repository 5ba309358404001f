// Replacement for the session data component managers of the T&M framework's internal
// utilities (not available here): each reads or writes a named data component of a session.
using System;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMFramework.InternalUtils
{
	public class SessionDriverTypeManager
	{
		public static void SetSessionTypeDataComponentValue(IviSession session, string value) { throw new NotImplementedException(); }
	}

	public class VxipnpSessionDriverTypeManager
	{
		public static string GetPrefixDataComponentValue(IviSession session) { throw new NotImplementedException(); }
		public static void SetPrefixDataComponentValue(IviSession session, string value) { throw new NotImplementedException(); }
		public static string GetTypeNameDataComponentValue(IviSession session) { throw new NotImplementedException(); }
		public static void SetTypeNameDataComponentValue(IviSession session, string value) { throw new NotImplementedException(); }
		public static bool GetIdQueryDataComponentValue(IviSession session) { throw new NotImplementedException(); }
		public static bool GetResetDataComponentValue(IviSession session) { throw new NotImplementedException(); }
	}

	public class IviCSessionDriverTypeManager
	{
		public static string GetTypeNameDataComponentValue(IviSession session) { throw new NotImplementedException(); }
		public static void SetTypeNameDataComponentValue(IviSession session, string value) { throw new NotImplementedException(); }
		public static bool GetIdQueryDataComponentValue(IviSession session) { throw new NotImplementedException(); }
		public static bool GetResetDataComponentValue(IviSession session) { throw new NotImplementedException(); }
	}

	public class IviComSessionDriverTypeManager
	{
		public static bool GetIdQueryDataComponentValue(IviSession session) { throw new NotImplementedException(); }
		public static bool GetResetDataComponentValue(IviSession session) { throw new NotImplementedException(); }
	}

	public class DirectIoSessionDriverTypeManager
	{
		public static int GetOpenTimeoutDataComponentValue(IviSession session) { throw new NotImplementedException(); }
		public static bool GetLockedDataComponentValue(IviSession session) { throw new NotImplementedException(); }
		public static int GetTimeoutDataComponentValue(IviSession session) { throw new NotImplementedException(); }
	}
}
