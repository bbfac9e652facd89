/*
 * Checks SerializeElements round trips through a memory stream: a pointer array and a record array
 * go out through a storing archive and come back through a loading one, with the negative count,
 * short stream and null cases asserted.
 */
using System;
using System.IO;
using Xunit;

public unsafe class ArchiveTests
{
	private static CArchive* Open(Stream stream, bool loading)
	{
		// The word at offset 24 is set to 1 when loading and 0 when storing, and the stream is
		// registered in Archives so the Read and Write routines find it by this address.
		CArchive* ar = (CArchive*)Module1.Alloc(sizeof(CArchive));
		*(int*)((nint)ar + 24) = loading ? 1 : 0;
		Module1.Archives[(nint)ar] = stream;
		return ar;
	}

	[Fact]
	public void PointerArrayComesBackWholeFromItsArchive()
	{
		uint* stored = (uint*)Module1.Alloc(12);
		stored[0] = 0x10000010;
		stored[1] = 0x10000020;
		stored[2] = 0x10000030;
		MemoryStream stream = new MemoryStream();
		Module1.SerializeElements(Open(stream, false), (ST_COMP_INFO**)stored, 3);
		// A count of -1 writes nothing, which is why the length stays at 3 * 4 = 12.
		Module1.SerializeElements(Open(stream, false), (ST_COMP_INFO**)stored, -1);
		Assert.Equal(12, stream.Length);
		stream.Position = 0;
		uint* loaded = (uint*)Module1.Alloc(16);
		loaded[3] = 7;
		Module1.SerializeElements(Open(stream, true), (ST_COMP_INFO**)loaded, 3);
		Module1.SerializeElements(Open(stream, true), (ST_COMP_INFO**)loaded, -1);
		Assert.Equal(new uint[] { 0x10000010, 0x10000020, 0x10000030, 7 }, new[] { loaded[0], loaded[1], loaded[2], loaded[3] });
		// From offset 4 only 8 of the 12 bytes remain, so the read falls short and cause 3 is
		// expected.
		stream.Position = 4;
		Assert.Equal(3, Assert.Throws<CArchiveException>(() => Module1.SerializeElements(Open(stream, true), (ST_COMP_INFO**)loaded, 3)).Cause);
		Assert.Throws<CInvalidArgException>(() => Module1.SerializeElements(Open(stream, false), (ST_COMP_INFO**)null, 1));
	}

	[Fact]
	public void RecordArrayComesBackWholeFromItsArchive()
	{
		byte* stored = (byte*)Module1.Alloc(48);
		for (int i = 0; i < 48; i++)
		{
			stored[i] = (byte)(i + 1);
		}
		MemoryStream stream = new MemoryStream();
		Module1.SerializeElements(Open(stream, false), (_NET_DISPLAY_USER*)stored, 2);
		stream.Position = 0;
		byte* loaded = (byte*)Module1.Alloc(48);
		Module1.SerializeElements(Open(stream, true), (_NET_DISPLAY_USER*)loaded, 2);
		Assert.Equal(new Span<byte>(stored, 48).ToArray(), new Span<byte>(loaded, 48).ToArray());
	}
}
