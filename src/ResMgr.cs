/*
 * Lazily creates one shared ResourceManager for the ".Res" resources in this class's namespace and
 * assembly, and looks up strings or objects, optionally for a given culture. Each lookup creates
 * the manager first if needed, so callers need no setup call.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using Agilent.TMFramework.InstrumentIO;

using D = System.Diagnostics.Debug;

namespace Agilent.TMToolkit.VSWizards
{
	//===========================================================================
	internal sealed class ResMgr
	{
		/// <summary>
		/// The private constructor stops instances; all members are static.
		/// </summary>
		private ResMgr ()
		{}
		
		// InitResourceManager()
		//----------------------------------------------------------------------
		private static ResourceManager s_rm;
		private static ResourceManager InitResourceManager ()
		{
			if (s_rm == null)
			{
				Type type = typeof (ResMgr);
				lock (type)
				{
					// Checked again inside the lock so two threads that both passed the outer
					// check create only one manager.
					if (s_rm == null)
					{
						
						// With this namespace the name is "Agilent.TMToolkit.VSWizards.Res".
						string rmName = type.Namespace + ".Res";
					
						s_rm = new ResourceManager (rmName, type.Module.Assembly);
					}
				}
			}
				
			return s_rm;
		}
		
		// GetString()
		//----------------------------------------------------------------------
		internal static string GetString (string name)
		{
			if (s_rm == null)
				InitResourceManager ();
			
			// ResourceManager returns null when no resource has this name.
			return s_rm.GetString (name);
		}
		
		//----------------------------------------------------------------------
		internal static string GetString (string name, CultureInfo culture)
		{
			if (s_rm == null)
				InitResourceManager ();
			
			return s_rm.GetString (name, culture);
		}
		
		// GetObject()
		//----------------------------------------------------------------------
		internal static object GetObject (string name)
		{
			if (s_rm == null)
				InitResourceManager ();
			
			return s_rm.GetObject (name);
		}
		
		//----------------------------------------------------------------------
		internal static object GetObject (string name, CultureInfo culture)
		{
			if (s_rm == null)
				InitResourceManager ();
			
			return s_rm.GetObject (name, culture);
		}
	}
}
