// Stand-in for the Vcl runtime's collection property base: a list of item wrappers that the
// derived collection creates through its CreateInstance overloads.
using System;
using System.Collections;

namespace Vcl
{
	public class VclCollectionProperty<T> : CollectionBase, IDisposable
	{
		readonly int m_Handle;

		public VclCollectionProperty()
		{
		}

		public VclCollectionProperty(int handle)
		{
			m_Handle = handle;
		}

		public VclCollectionProperty(IVclContainer container)
		{
		}

		public VclCollectionProperty(IVclContainer container, string property_name)
		{
		}

		public VclCollectionProperty(IVclContainer container, string property_name, VclCollectionProperty<T> other)
		{
			if (other != null)
				foreach (T item in other.List)
					List.Add(CreateInstance(container, property_name, item));
		}

		public VclCollectionProperty(IVclContainer container, int handle)
		{
			m_Handle = handle;
		}

		public VclCollectionProperty(IVclContainer container, int handle, VclCollectionProperty<T> other)
			: this(container, "Items", other)
		{
			m_Handle = handle;
		}

		protected int Get_Own_Handle()
		{
			return m_Handle;
		}

		protected virtual T CreateInstance(IVclContainer container, string property_name, T other)
		{
			return other;
		}

		protected virtual T CreateInstance(int handle)
		{
			return default(T);
		}

		protected virtual T CreateInstance()
		{
			return default(T);
		}

		protected T GetItem(int index)
		{
			return (T)List[index];
		}

		protected void SetItem(int index, T value)
		{
			List[index] = value;
		}

		/// <summary>Adds an item on a native item object of its own, which holds its settings.</summary>
		protected T IntAdd()
		{
			T item = CreateInstance(new Native.NativeObject().Handle);
			List.Add(item);
			return item;
		}

		protected void Insert(int index, T value)
		{
			List.Insert(index, value);
		}

		protected void Add(T value)
		{
			List.Add(value);
		}

		protected T Add()
		{
			return IntAdd();
		}

		protected void Add(int count)
		{
			for (int i = 0; i < count; i++)
				IntAdd();
		}

		protected void AddRange(T[] values)
		{
			foreach (T value in values)
				List.Add(value);
		}

		protected void Remove(int index)
		{
			List.RemoveAt(index);
		}

		protected void Remove(T value)
		{
			List.Remove(value);
		}

		public void Dispose()
		{
			foreach (object item in List)
				(item as IDisposable)?.Dispose();

			Clear();
		}
	}
}
