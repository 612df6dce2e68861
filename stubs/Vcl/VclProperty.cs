// Stand-in for the Vcl runtime's property and collection item bases: a wrapper of a native
// sub-object, reached through its container's native object and the property's name, or through
// a handle given directly.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Vcl
{
	public class VclProperty : IVclContainer, IDisposable
	{
		protected VclBinaryData fBinaryData;
		protected bool __VCL_Bridged__;
		readonly VclTree.Link m_Link;

		public VclProperty()
		{
			m_Link = new VclTree.Link(this, null, null, 0);
		}

		public VclProperty(int handle)
		{
			m_Link = new VclTree.Link(this, null, null, handle);
		}

		public VclProperty(IVclContainer container)
		{
			m_Link = new VclTree.Link(this, container, null, 0);
		}

		public VclProperty(IVclContainer container, string property_name)
		{
			m_Link = new VclTree.Link(this, container, property_name, 0);
		}

		public VclProperty(IVclContainer container, string property_name, VclProperty other)
			: this(container, property_name)
		{
		}

		public VclProperty(IVclContainer container, int handle)
		{
			m_Link = new VclTree.Link(this, container, null, handle);
		}

		public VclProperty(IVclContainer container, int handle, VclProperty other)
			: this(container, handle)
		{
		}

		protected internal int Get_Own_Handle()
		{
			return m_Link.Handle();
		}

		protected int Get_VCL_Handle()
		{
			return m_Link.Handle();
		}

		public virtual bool Get_Has_Storage()
		{
			return false;
		}

		protected virtual bool Get_Lazy_Children_Assignment()
		{
			return false;
		}

		public virtual VclBinaryData InternalData
		{
			get { return fBinaryData; }
			set { fBinaryData = value; }
		}

		public virtual void VCL_PopulateStorage(bool InvalidateHandle)
		{
			VclTree.PopulateStorage(this, InvalidateHandle);
		}

		public virtual void VCL_PopulateFromStorage()
		{
			VclTree.PopulateFromStorage(this);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				m_Link.Unlink();
		}
	}

	/// <summary>An item of a collection property: a property that is told when it changed.</summary>
	public class VclCollectionItem : VclProperty
	{
		public VclCollectionItem()
		{
		}

		public VclCollectionItem(int handle) : base(handle)
		{
		}

		public VclCollectionItem(IVclContainer container) : base(container)
		{
		}

		public VclCollectionItem(IVclContainer container, string property_name) : base(container, property_name)
		{
		}

		public VclCollectionItem(IVclContainer container, string property_name, VclCollectionItem other) : base(container, property_name, other)
		{
		}

		public VclCollectionItem(IVclContainer container, int handle) : base(container, handle)
		{
		}

		public VclCollectionItem(IVclContainer container, int handle, VclCollectionItem other) : base(container, handle, other)
		{
		}

		/// <summary>Called after a change of the item's settings; nothing to do in this runtime.</summary>
		public virtual void VCLUpdate()
		{
		}
	}

	/// <summary>
	/// Which wrapper hangs on which container: a property reaches its native sub-object through its
	/// container, and the hand-over from storage runs down the same tree once a handle exists.
	/// </summary>
	static class VclTree
	{
		static readonly ConditionalWeakTable<IVclContainer, List<Link>> s_Children = new ConditionalWeakTable<IVclContainer, List<Link>>();

		internal sealed class Link
		{
			internal readonly VclProperty Wrapper;
			readonly IVclContainer m_Container;
			internal readonly string Name;
			readonly int m_Handle;

			internal Link(VclProperty wrapper, IVclContainer container, string name, int handle)
			{
				Wrapper = wrapper;
				m_Container = container;
				Name = name;
				m_Handle = handle;
				if (container == null)
					return;

				List<Link> children = s_Children.GetOrCreateValue(container);
				lock (children)
				{
					// A wrapper assigned under a name replaces the one that held it before.
					if (name != null)
						children.RemoveAll(l => l.Name == name);

					children.Add(this);
				}
			}

			/// <summary>
			/// A given handle wins; otherwise the sub-object that the container's native object holds
			/// under this name (the container's own object when there is no name).
			/// </summary>
			internal int Handle()
			{
				if (m_Handle != 0 || m_Container == null)
					return m_Handle;

				Native.NativeObject owner = Native.NativeObject.FromHandle(HandleOf(m_Container));
				if (owner == null)
					return 0;

				return Name == null ? owner.Handle : owner.SubObject(Name).Handle;
			}

			internal void Unlink()
			{
				if (m_Container != null && s_Children.TryGetValue(m_Container, out List<Link> children))
					lock (children)
						children.Remove(this);
			}
		}

		internal static int HandleOf(IVclContainer container)
		{
			switch (container)
			{
				case VclComponent component: return component.Get_Own_Handle();
				case VclProperty property: return property.Get_Own_Handle();
				default: return Native.NativeObject.Of(container)?.Handle ?? 0;
			}
		}

		static Link[] Children(IVclContainer container)
		{
			if (!s_Children.TryGetValue(container, out List<Link> children))
				return new Link[0];

			lock (children)
				return children.ToArray();
		}

		internal static void PopulateStorage(IVclContainer container, bool InvalidateHandle)
		{
			foreach (Link child in Children(container))
				((VclProperty)child.Wrapper).VCL_PopulateStorage(InvalidateHandle);
		}

		internal static void PopulateFromStorage(IVclContainer container)
		{
			foreach (Link child in Children(container))
				((VclProperty)child.Wrapper).VCL_PopulateFromStorage();
		}
	}
}
