// Stand-in for the native runtime's heap. The glue was written for a 32-bit process: it keeps
// pointers to callback blocks and buffer proxies in ints. Blocks are therefore carved from one
// region mapped in the lowest 2 GB of the address space, where such a pointer fits an int.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Vcl.Native
{
	public static unsafe class Memory
	{
		const int RegionSize = 64 << 20;
		const int PROT_READ_WRITE = 3, MAP_PRIVATE_ANONYMOUS_32BIT = 0x02 | 0x20 | 0x40;

		[DllImport("libc", SetLastError = true)]
		static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

		static readonly object s_Lock = new object();
		static byte* s_Next, s_End;
		// Freed blocks by size, each block preceded by an 8-byte header that holds its size.
		static readonly Dictionary<uint, Stack<IntPtr>> s_Free = new Dictionary<uint, Stack<IntPtr>>();

		public static void* Alloc(uint size)
		{
			size = (size + 7) & ~7u;
			lock (s_Lock)
			{
				if (s_Free.TryGetValue(size, out Stack<IntPtr> free) && free.Count > 0)
					return (void*)free.Pop();

				if (s_Next == null)
				{
					IntPtr region = mmap(IntPtr.Zero, (UIntPtr)RegionSize, PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS_32BIT, -1, IntPtr.Zero);
					if (region == new IntPtr(-1))
						throw new OutOfMemoryException("no memory below 2 GB for native blocks");

					s_Next = (byte*)region;
					s_End = s_Next + RegionSize;
				}

				if (s_Next + 8 + size > s_End)
					throw new OutOfMemoryException("native block region is full");

				*(uint*)s_Next = size;
				byte* block = s_Next + 8;
				s_Next += 8 + size;
				return block;
			}
		}

		public static void Free(void* block)
		{
			if (block == null)
				return;

			uint size = *(uint*)((byte*)block - 8);
			lock (s_Lock)
			{
				if (!s_Free.TryGetValue(size, out Stack<IntPtr> free))
					s_Free[size] = free = new Stack<IntPtr>();

				free.Push((IntPtr)block);
			}
		}
	}
}
