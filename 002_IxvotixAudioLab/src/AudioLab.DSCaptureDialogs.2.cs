using System;

namespace Ixvotix.AudioLab
{
	public partial struct DSCaptureDialogs
	{
		public Int32 AsInt()
		{
			m_Value = Module1.ReadFlags( m_Handle, m_Name, m_Getter, m_Value );
			return m_Value;
		}

		public void FromInt( Int32 value )
		{
			m_Value = value;
			Module1.WriteFlags( m_Handle, m_Name, m_Setter, value );
		}
	}
}
