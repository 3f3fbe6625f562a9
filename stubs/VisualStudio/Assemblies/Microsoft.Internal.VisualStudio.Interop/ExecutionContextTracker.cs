// Stand-in for Microsoft.Internal.VisualStudio.Interop: the types the Shell's MpfHelpers holds while a package is sited.

namespace Microsoft.Internal.VisualStudio.Shell.Interop
{
	/// <summary>
	/// Tracks the execution context of calls into packages. The stand-in IDE does not serve it, so the Shell finds
	/// none and skips the tracking; the members are the ones the Shell calls when it has one.
	/// </summary>
	public interface IVsExecutionContextTracker
	{
		/// <summary>Gets the current context.</summary>
		uint GetCurrentContext();
		/// <summary>Pushes a context.</summary>
		void PushContext(uint context);
		/// <summary>Pops a context.</summary>
		void PopContext(uint context);
		/// <summary>Releases a context.</summary>
		void ReleaseContext(uint context);
	}

	/// <summary>The service type under which the tracker would be served.</summary>
	public interface SVsExecutionContextTracker
	{
	}
}
