// Stand-in for the Vcl runtime's component base: a wrapper component that opens a native object of
// the engine (Vcl.Native.NativeObject) and hands its stored settings over to it.
using System;
using System.ComponentModel;

namespace Vcl
{
	public class VclComponent : Component, IVclContainer, ISupportInitialize
	{
		/// <summary>Nonzero between BeginInit and EndInit.</summary>
		protected int m_InUpdate;

		int m_Handle;
		string m_ClassName;
		internal readonly IComponent m_Root;

		public VclComponent()
		{
		}

		public VclComponent(bool FormInitSection)
		{
		}

		public VclComponent(IComponent root)
		{
			m_Root = root;
		}

		protected void _VCL_InitializeDefaults(bool FormInitSection)
		{
		}

		/// <summary>
		/// Names the native class of this component and creates the native object. Inside a form's
		/// initialization the object is created at EndInit, after the designer's settings have
		/// gone into storage.
		/// </summary>
		protected void OpenVcl(string ClassName, bool FormInitSection)
		{
			m_ClassName = ClassName;
			if (!FormInitSection)
				Open();
		}

		void Open()
		{
			if (m_Handle == 0 && m_ClassName != null)
				m_Handle = Native.NativeObject.Create(m_ClassName, this).Handle;
		}

		protected internal int Get_Own_Handle()
		{
			return m_Handle;
		}

		protected int Get_VCL_Handle()
		{
			return m_Handle;
		}

		public virtual bool Get_Has_Storage()
		{
			return false;
		}

		public virtual void VCL_PopulateStorage(bool InvalidateHandle)
		{
			VclTree.PopulateStorage(this, InvalidateHandle);
		}

		public virtual void VCL_PopulateFromStorage()
		{
			VclTree.PopulateFromStorage(this);
		}

		public virtual void _VCL_RegisterPins()
		{
		}

		public virtual void _VCL_UnRegisterPins()
		{
		}

		public void BeginInit()
		{
			if (m_InUpdate++ == 0 && m_Handle != 0)
				VCL_PopulateStorage(false);
		}

		public void EndInit()
		{
			if (--m_InUpdate != 0)
				return;

			Open();
			VCL_PopulateFromStorage();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_Handle != 0)
			{
				Native.NativeObject.FromHandle(m_Handle)?.Close();
				m_Handle = 0;
			}

			base.Dispose(disposing);
		}
	}
}
