// Stand-in for the Vcl runtime's access to the published properties of native objects, by handle
// and name (see NativeObject).
namespace Vcl.Native
{
	public static class Access
	{
		static readonly System.Collections.Generic.List<string> s_Libraries = new System.Collections.Generic.List<string>();

		/// <summary>
		/// Loads a library of native classes and returns its module handle. The engine carries the
		/// classes of every library, so loading only records the library.
		/// </summary>
		public static System.IntPtr VCL_LoadLibrary(string name)
		{
			lock (s_Libraries)
			{
				if (!s_Libraries.Contains(name))
					s_Libraries.Add(name);

				return (System.IntPtr)(s_Libraries.IndexOf(name) + 1);
			}
		}

		static NativeObject Of(int handle)
		{
			return NativeObject.FromHandle(handle) ?? throw new System.ArgumentException("no native object with handle " + handle);
		}

		public static int VCL_GetIntegerProperty(int handle, string name)
		{
			return Of(handle).GetInteger(name);
		}

		public static void VCL_SetIntegerProperty(int handle, string name, int value)
		{
			Of(handle).Set(name, value);
		}

		public static double VCL_GetDoubleProperty(int handle, string name)
		{
			return Of(handle).GetDouble(name);
		}

		public static void VCL_SetDoubleProperty(int handle, string name, double value)
		{
			Of(handle).Set(name, value);
		}

		public static float VCL_GetFloatProperty(int handle, string name)
		{
			return (float)Of(handle).GetDouble(name);
		}

		public static void VCL_SetFloatProperty(int handle, string name, float value)
		{
			Of(handle).Set(name, value);
		}

		public static string VCL_GetStringProperty(int handle, string name)
		{
			return Of(handle).GetString(name);
		}

		public static void VCL_SetStringProperty(int handle, string name, string value)
		{
			Of(handle).Set(name, value);
		}

		/// <summary>
		/// Reads a set property (flags in an int) of a native object: by name, or through the
		/// getter code of its native accessor. Without a handle the value given is kept.
		/// </summary>
		public static int VCL_GetSetProperty(int handle, string name, int getter, int value)
		{
			if (handle == 0)
				return value;

			if (!string.IsNullOrEmpty(name))
				return VCL_GetIntegerProperty(handle, name);

			return getter != 0 ? (int)NativeObject.Call(getter, handle) : value;
		}

		public static void VCL_SetSetProperty(int handle, string name, int setter, int value)
		{
			if (handle == 0)
				return;

			if (!string.IsNullOrEmpty(name))
				VCL_SetIntegerProperty(handle, name, value);
			else if (setter != 0)
				NativeObject.Call(setter, handle, value);
		}

		/// <summary>
		/// An AnsiString of the runtime, as a native string getter returns it: the handle (an int,
		/// below 2 GB) of a zero-ended ANSI copy of value, which VCL_DestroyAnsiString frees.
		/// </summary>
		public static unsafe int VCL_CreateAnsiString(string value)
		{
			byte[] bytes = System.Text.Encoding.Default.GetBytes(value);
			byte* block = (byte*)Memory.Alloc((uint)bytes.Length + 1);
			System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (System.IntPtr)block, bytes.Length);
			block[bytes.Length] = 0;
			return (int)(long)block;
		}

		public static unsafe sbyte* VCL_GetCString(int handle)
		{
			return (sbyte*)handle;
		}

		public static unsafe void VCL_DestroyAnsiString(int handle)
		{
			Memory.Free((void*)handle);
		}

		/// <summary>Sets an event: code to call with data when it fires; (0, 0) clears it.</summary>
		public static void VCL_SetMethodProperty(int handle, string name, int code, int data)
		{
			Of(handle).SetMethod(name, code, data);
		}
	}
}
