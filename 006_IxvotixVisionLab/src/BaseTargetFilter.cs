/*
 * Base class for target detection and tracking components, built on the video sink filter. Each
 * constructor calls the matching base constructor, then runs the default initializer with a
 * form-init flag. If that initializer throws, the object is disposed with Dispose(true) before the
 * exception is rethrown, so a half-built filter is torn down rather than returned.
 */
using System.Runtime.InteropServices;

using Vcl;

namespace Ixvotix.VisionLab
{
	/// <summary>
	/// Base abstract class for target detection and tracking components.
	/// </summary>
	[System.ComponentModel.Description( "Base abstract class for target detection and tracking components." )]
	public class BaseTargetFilter : Ixvotix.VideoLab.SinkFilter
	{
		protected void _VCL_InitializeDefaults( [MarshalAs(UnmanagedType.I1)] bool FormInitSection)
		{
			base._VCL_InitializeDefaults(FormInitSection);
		}

        public BaseTargetFilter( [MarshalAs(UnmanagedType.I1)] bool FormInitSection) : base(  FormInitSection )
        {
            try
            {
                _VCL_InitializeDefaults( FormInitSection);
            }
            catch
            {
                Dispose( true );
                throw;
            }
		}

        public BaseTargetFilter( System.ComponentModel.IComponent root) : base(root)
        {
            try
            {
                // The form-init flag comes from whether a root was given: a non-null root passes
                // true, a null root passes false.
                _VCL_InitializeDefaults( root != null );
            }
            catch
            {
                Dispose( true );
                throw;
            }
		}

        public BaseTargetFilter() 
        {
            try
            {
                _VCL_InitializeDefaults( false );
            }
            catch
            {
                Dispose( true );
                throw;
            }
		}
	}
} // Ixvotix.VisionLab
