// Stand-in for the Vcl runtime's temporary storage slot: holds a value set while a wrapper has no
// native object, and whether it was set at all.
namespace Vcl
{
	public struct VclTmpStorage<T>
	{
		T m_Value;
		bool m_Assigned;

		public void Set(T value)
		{
			m_Value = value;
			m_Assigned = true;
		}

		public T Get()
		{
			return m_Value;
		}

		public bool IsAssigned()
		{
			return m_Assigned;
		}
	}
}
