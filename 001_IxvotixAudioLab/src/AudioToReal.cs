/*
 * Wraps the native TALAudioToReal object as a splitter component. Every constructor runs
 * _VCL_InitializeDefaults, which loads the native library, opens the named native class and then
 * hands on to the CommonSplitter initialization that creates and registers the pins.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using OpenWire;

using Ixvotix.AudioLab.Native;

namespace Ixvotix.AudioLab
{
    /// <summary>	<para>	Converts Wave Audio Data Buffers into Real Data Buffers.	</para>	</summary>
	[Description("Converts Wave Audio Data Buffers into Real Data Buffers.")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(AudioToReal))]
    [TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
	[Designer( typeof( Ixvotix.Design.AudioLabBasic.LocalComponentDesigner ) )]
    public class AudioToReal : CommonSplitter
	{
		protected void _VCL_InitializeDefaults(bool FormInitSection)
		{
			Ixvotix.AudioLab.Native.TALAudioToReal._LoagVCLLibrary_();

			// OpenVcl is skipped while m_InUpdate is nonzero, but the base initialization still
			// runs either way.
			if( m_InUpdate == 0 )
			{
				OpenVcl( "TALAudioToReal", FormInitSection );
			}

			base._VCL_InitializeDefaults( FormInitSection );
		}

		public AudioToReal(bool FormInitSection) : base( FormInitSection )
		{

			try
			{
				_VCL_InitializeDefaults( FormInitSection );
			}

			catch
			{
				// base.Dispose(true) bypasses this class's own Dispose path. The exception is then
				// rethrown unchanged.
				base.Dispose( true );
				throw;
			}

		}

		public AudioToReal( System.ComponentModel.IComponent root ) : base( root )
		{

			try
			{
				_VCL_InitializeDefaults( root != null );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		public AudioToReal()
		{

			try
			{
				_VCL_InitializeDefaults( false );
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

	}
}
