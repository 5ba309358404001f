// Replacement for the session driver type enum of the T&M framework's internal utilities
// (the framework is not available here). One member per kind of driver session.
namespace Agilent.TMFramework.InternalUtils
{
	public enum SessionDriverType
	{
		Unknown,
		None,
		DirectIO,
		Vxipnp,
		Vxipnp_Objects,
		IviC,
		IviCom,
		CoreAddOnDriver
	}
}
