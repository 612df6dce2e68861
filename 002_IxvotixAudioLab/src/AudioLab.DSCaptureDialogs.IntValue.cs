/*
 * Reads the flag set from the native object into m_Value, or writes one there, keeping m_Value as
 * the last value seen.
 */
using System;

namespace Ixvotix.AudioLab
{
	public partial struct DSCaptureDialogs
	{
		public Int32 AsInt()
		{
			m_Value = Vcl.Native.Access.VCL_GetSetProperty( m_Handle, m_Name, m_Getter, m_Value );
			return m_Value;
		}

		public void FromInt( Int32 value )
		{
			m_Value = value;
			Vcl.Native.Access.VCL_SetSetProperty( m_Handle, m_Name, m_Setter, value );
		}
	}
}
