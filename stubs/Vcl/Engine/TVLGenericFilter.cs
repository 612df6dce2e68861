// Part of the engine stand-in (see Vcl/Native/NativeObject.cs): the video filter whose processing
// is done by its ProcessData handlers.
using System;

namespace Vcl.Engine
{
	/// <summary>
	/// Each frame that reaches InputPin goes to OnProcessData with a copy as the output buffer;
	/// the copy, as the handler leaves it, goes on OutputPin unless the handler clears the send flag.
	/// </summary>
	public class TVLGenericFilter : Native.NativeObject
	{
		public override unsafe void Receive(string pin, object data)
		{
			if (pin != "InputPin")
				return;

			VideoFrame output = ((VideoFrame)data).Clone();
			IntPtr inProxy = Proxy(data), outProxy = Proxy(output);
			int send = 1;
			try
			{
				Fire("OnProcessData", Handle, inProxy, outProxy, (IntPtr)(&send));
			}
			finally
			{
				FreeProxy(inProxy);
				FreeProxy(outProxy);
			}

			if (send != 0)
				Send("OutputPin", output);
		}
	}
}
