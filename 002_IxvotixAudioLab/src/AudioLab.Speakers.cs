using System;

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Channel mask: one bit per Speaker position. Bound to a native object by a property name or
	/// by getter and setter codes, it reads and writes the native value; otherwise it holds it.
	/// </summary>
	public class Speakers
	{
		private Int32 m_Handle;
		private string m_Name;
		private Int32 m_Value;
		private Int32 m_Getter;
		private Int32 m_Setter;

		public Speakers( Int32 value )
		{
			m_Name = "";
			m_Value = value;
		}

		public Speakers( Int32 handle, Int32 getter, Int32 setter, Int32 value )
		{
			m_Handle = handle;
			m_Name = "";
			m_Value = value;
			m_Getter = getter;
			m_Setter = setter;
		}

		public Speakers( Int32 handle, string name, Int32 value )
		{
			m_Handle = handle;
			m_Name = name;
			m_Value = value;
		}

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
