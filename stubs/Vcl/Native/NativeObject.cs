// Stand-in for the native engine that the wrappers drive. It is not the engine: an object of a
// native class gets a small int handle and holds its published properties by name; a class that a
// job runs (namespace Vcl.Engine, named like the native class) computes its results from what
// reaches its pins. Events are method properties: the engine calls the code that the wrapper's
// dispatcher handed over, with the data it handed over and the event's arguments.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Vcl.Native
{
	public partial class NativeObject
	{
		static readonly Dictionary<int, NativeObject> s_Objects = new Dictionary<int, NativeObject>();
		static readonly ConditionalWeakTable<object, NativeObject> s_Owners = new ConditionalWeakTable<object, NativeObject>();
		static int s_LastHandle;

		public readonly int Handle;
		/// <summary>The managed wrapper or control that this object serves, if any.</summary>
		public object Owner { get; private set; }
		readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();
		readonly Dictionary<string, KeyValuePair<int, int>> m_Methods = new Dictionary<string, KeyValuePair<int, int>>();
		readonly SynchronizationContext m_Context = SynchronizationContext.Current;

		public NativeObject()
		{
			lock (s_Objects)
			{
				Handle = ++s_LastHandle;
				s_Objects[Handle] = this;
			}
		}

		/// <summary>
		/// Creates an object of the named native class for owner: the engine's class of that name
		/// where there is one, else an object that only holds its properties.
		/// </summary>
		public static NativeObject Create(string className, object owner)
		{
			Type type = typeof(NativeObject).Assembly.GetType("Vcl.Engine." + className);
			NativeObject created = type == null ? new NativeObject() : (NativeObject)Activator.CreateInstance(type);
			created.Owner = owner;

			if (owner != null)
			{
				s_Owners.Remove(owner);
				s_Owners.Add(owner, created);
			}

			created.Opened();
			return created;
		}

		public static NativeObject FromHandle(int handle)
		{
			lock (s_Objects)
				return s_Objects.TryGetValue(handle, out NativeObject found) ? found : null;
		}

		/// <summary>The object opened for a wrapper or control.</summary>
		public static NativeObject Of(object owner)
		{
			return owner != null && s_Owners.TryGetValue(owner, out NativeObject found) ? found : null;
		}

		/// <summary>Runs once the owner is known.</summary>
		protected virtual void Opened()
		{
		}

		/// <summary>Destroys the object and the sub-objects that it holds.</summary>
		public virtual void Close()
		{
			lock (s_Objects)
				s_Objects.Remove(Handle);

			foreach (object value in Values())
				(value as NativeObject)?.Close();
		}

		object[] Values()
		{
			lock (m_Properties)
				return new List<object>(m_Properties.Values).ToArray();
		}

		#region Properties

		public object Get(string name)
		{
			lock (m_Properties)
				return m_Properties.TryGetValue(name, out object value) ? value : null;
		}

		public void Set(string name, object value)
		{
			lock (m_Properties)
				m_Properties[name] = value;

			Changed(name);
		}

		/// <summary>Runs after a property was written.</summary>
		protected virtual void Changed(string name)
		{
		}

		public int GetInteger(string name)
		{
			object value = Get(name);
			return value == null ? 0 : Convert.ToInt32(value);
		}

		public double GetDouble(string name)
		{
			object value = Get(name);
			return value == null ? 0 : Convert.ToDouble(value);
		}

		public string GetString(string name)
		{
			return Get(name) as string ?? "";
		}

		/// <summary>
		/// The sub-object held under name: a property class of the wrappers reaches it through its
		/// owner. One that was never set is created empty.
		/// </summary>
		public NativeObject SubObject(string name)
		{
			lock (m_Properties)
			{
				if (m_Properties.TryGetValue(name, out object value) && value is NativeObject held)
					return held;

				NativeObject created = new NativeObject();
				m_Properties[name] = created;
				return created;
			}
		}

		#endregion

		#region Events

		public void SetMethod(string name, int code, int data)
		{
			lock (m_Methods)
				m_Methods[name] = new KeyValuePair<int, int>(code, data);
		}

		/// <summary>
		/// A code as the wrappers hand it to the engine (an event's handler, a property's getter or
		/// setter), standing for the address of a native thunk: a GC handle of the delegate that it
		/// calls, kept for the life of the process.
		/// </summary>
		public static int Code(Delegate code)
		{
			return (int)GCHandle.ToIntPtr(GCHandle.Alloc(code));
		}

		/// <summary>Calls a code with its arguments.</summary>
		public static object Call(int code, params object[] args)
		{
			try
			{
				return ((Delegate)GCHandle.FromIntPtr((IntPtr)code).Target).DynamicInvoke(args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// Calls the code set for the event with its data and args; false when none is set.
		/// </summary>
		protected bool Fire(string name, params object[] args)
		{
			KeyValuePair<int, int> method;
			lock (m_Methods)
				if (!m_Methods.TryGetValue(name, out method) || method.Key == 0)
					return false;

			object[] arguments = new object[args.Length + 1];
			arguments[0] = method.Value;
			args.CopyTo(arguments, 1);
			Call(method.Key, arguments);
			return true;
		}

		/// <summary>
		/// Fires an event that does not answer a call on the thread that opened this object (a
		/// form's thread), as the engine's own notifications do; directly where there is none.
		/// </summary>
		protected void Post(string name, params object[] args)
		{
			if (m_Context == null)
				Fire(name, args);
			else
				m_Context.Post(_ => Fire(name, args), null);
		}

		#endregion

		#region Pins and data

		/// <summary>Data that reached the owner's pin named pin.</summary>
		public virtual void Receive(string pin, object data)
		{
		}

		/// <summary>Sends data on the owner's pin named pin to every pin joined to it.</summary>
		protected void Send(string pin, object data)
		{
			if (Owner != null)
				OpenWire.Proxy.Pin.Send(Owner, pin, data);
		}

		/// <summary>
		/// A native pointer to data handed to the wrappers: a block (below 2 GB, like the glue
		/// expects) holding a GC handle of the data. FreeProxy releases it after the call.
		/// </summary>
		public static unsafe IntPtr Proxy(object data)
		{
			int* block = (int*)Memory.Alloc(4);
			*block = (int)GCHandle.ToIntPtr(GCHandle.Alloc(data));
			return (IntPtr)block;
		}

		public static unsafe object FromProxy(void* proxy)
		{
			return GCHandle.FromIntPtr((IntPtr)(*(int*)proxy)).Target;
		}

		public static unsafe void FreeProxy(IntPtr proxy)
		{
			GCHandle.FromIntPtr((IntPtr)(*(int*)proxy)).Free();
			Memory.Free((void*)proxy);
		}

		#endregion
	}
}
