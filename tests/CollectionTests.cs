/*
 * Builds list and array layouts by hand in the stub heap and checks that the module's RemoveAll,
 * GetTail, ElementAt, Add, CompareElements and release routines read those offsets as written and
 * free every block they own. A freed block is detected by calling delete on it again, which throws
 * once the address is no longer live.
 */
using System;
using Xunit;

public unsafe class CollectionTests
{
	/// <summary>A list of three nodes in one block of four, the fourth on the free list.</summary>
	private static nint ThreeNodeList(bool strings)
	{
		// List layout as written here: offset 4 holds the first node, 8 the last, 12 the count, 16
		// the free list, 20 the block chain and 24 the nodes per block.
		nint list = (nint)Module1.Alloc(28);
		nint block = (nint)Module1.Alloc(4 + 4 * 12);
		for (int i = 0; i < 3; i++)
		{
			// Nodes start after the block's 4-byte link word and are 12 bytes each, at 4, 16 and
			// 28, with the unused fourth at 40; each holds the next node at 0, the previous at 4
			// and the data at 8.
			nint node = block + 4 + i * 12;
			*(int*)node = (i < 2) ? (int)(node + 12) : 0;
			*(int*)(node + 4) = (i > 0) ? (int)(node - 12) : 0;
			if (strings)
			{
				Module1.SetManagedString((ATL.CStringT*)(node + 8), "column");
			}
		}
		*(int*)(list + 4) = (int)block + 4;
		*(int*)(list + 8) = (int)block + 28;
		*(int*)(list + 12) = 3;
		*(int*)(list + 16) = (int)block + 40;
		*(int*)(list + 20) = (int)block;
		*(int*)(list + 24) = 4;
		return list;
	}

	private static void AssertRemovedAll(nint list, nint block)
	{
		Assert.Equal(new int[5], new[] { *(int*)(list + 4), *(int*)(list + 8), *(int*)(list + 12), *(int*)(list + 16), *(int*)(list + 20) });
		Assert.Throws<InvalidOperationException>(() => Module1.delete((void*)block));
	}

	[Fact]
	public void ListRemoveAllClearsTheListAndFreesItsBlockOnce()
	{
		nint list = ThreeNodeList(false);
		// The last node is at block + 28, so its data at offset 8 is the address expected back.
		Assert.Equal(*(int*)(list + 8) + 8, (int)Module1.GetTail((HwndList*)list));
		nint block = *(int*)(list + 20);
		Module1.RemoveAll((HwndList*)list);
		AssertRemovedAll(list, block);
		// After RemoveAll the list is empty, so asking for the tail throws.
		Assert.Throws<CInvalidArgException>(() => Module1.GetTail((HwndList*)list));
		list = ThreeNodeList(false);
		block = *(int*)(list + 20);
		Module1.RemoveAll((bm*)list);
		AssertRemovedAll(list, block);
		list = ThreeNodeList(false);
		block = *(int*)(list + 20);
		Module1.RemoveAll((fe*)list);
		AssertRemovedAll(list, block);
		list = ThreeNodeList(true);
		block = *(int*)(list + 20);
		// The string pointers sit at node + 8, that is at block + 12, 24 and 36.
		uint[] strings = { *(uint*)(block + 12), *(uint*)(block + 24), *(uint*)(block + 36) };
		Module1.RemoveAll((StringList*)list);
		AssertRemovedAll(list, block);
		Assert.All(strings, s => Assert.Throws<InvalidOperationException>(() => Module1.delete((void*)s)));
	}

	[Fact]
	public void StringArrayKeepsCopiesAndFreesThemAll()
	{
		CStringArray* array = (CStringArray*)Module1.Alloc(sizeof(CStringArray));
		ATL.CStringT* name = (ATL.CStringT*)Module1.Alloc(4);
		Module1.SetManagedString(name, "first");
		Assert.Equal(0, Module1.Add(array, name));
		Module1.SetManagedString(name, "second");
		Assert.Equal(1, Module1.Add(array, name));
		Assert.Equal("first", Module1.GetManagedString(Module1.ElementAt(array, 0)));
		Assert.Equal("second", Module1.GetManagedString(Module1.ElementAt(array, 1)));
		Assert.Throws<CInvalidArgException>(() => Module1.ElementAt(array, 2));
		uint buffer = *(uint*)((nint)array + 4);
		uint first = *(uint*)buffer;
		Module1.RemoveAll(array);
		// The buffer, size and capacity words at offsets 4, 8 and 12 must all be back to 0.
		Assert.Equal(new int[3], new[] { *(int*)((nint)array + 4), *(int*)((nint)array + 8), *(int*)((nint)array + 12) });
		Assert.Throws<InvalidOperationException>(() => Module1.delete((void*)buffer));
		Assert.Throws<InvalidOperationException>(() => Module1.delete((void*)first));
	}

	[Fact]
	public void WindowArrayFindsItsElementsAndFreesThem()
	{
		WndArray* array = (WndArray*)Module1.Alloc(sizeof(WndArray));
		uint buffer = (uint)Module1.Alloc(8);
		*(uint*)((nint)array + 4) = buffer;
		*(int*)((nint)array + 8) = 2;
		// Elements are 4 bytes wide, so index 1 is buffer + 4, and index 2 equals the count of 2
		// and throws.
		Assert.Equal(buffer + 4, (uint)Module1.ElementAt(array, 1));
		Assert.Throws<CInvalidArgException>(() => Module1.ElementAt(array, 2));
		Module1.bjh((void*)buffer);
		Assert.Throws<InvalidOperationException>(() => Module1.delete((void*)buffer));
	}

	[Fact]
	public void CompareElementsMatchesEqualStringsOnly()
	{
		ATL.CStringT* name = (ATL.CStringT*)Module1.Alloc(4);
		ATL.CStringT* other = (ATL.CStringT*)Module1.Alloc(4);
		Module1.SetManagedString(name, "Name");
		Module1.SetManagedString(other, "name");
		Assert.Equal(1, Module1.CompareElements(name, name));
		// The comparison is case sensitive: Name against name gives 0.
		Assert.Equal(0, Module1.CompareElements(name, other));
		Assert.Throws<CInvalidArgException>(() => Module1.CompareElements(name, (ATL.CStringT*)null));
		fixed (char* same = "Name")
		{
			char* element = same;
			Assert.Equal(1, Module1.CompareElements(name, &element));
			Assert.Equal(0, Module1.CompareElements(other, &element));
		}
		Assert.Throws<CInvalidArgException>(() => Module1.CompareElements(null, (char**)null));
	}

	[Fact]
	public void BstrReleaseFreesItsDataOnTheLastRelease()
	{
		uint data = (uint)Module1.Alloc(12);
		uint[] blocks = { (uint)Module1.Alloc(10), (uint)Module1.Alloc(5), data };
		*(uint*)data = blocks[0];
		*(uint*)(data + 4) = blocks[1];
		*(int*)(data + 8) = 2;
		_bstr_t* first = (_bstr_t*)Module1.Alloc(4);
		_bstr_t* second = (_bstr_t*)Module1.Alloc(4);
		*(uint*)first = *(uint*)second = data;
		// With the count at 2, this call only clears its own pointer and drops the count to 1. The
		// next call brings it to 0 and frees both string blocks and the data block.
		Module1.biy(first);
		Assert.Equal(0u, *(uint*)first);
		Assert.Equal(1, *(int*)(data + 8));
		Module1.biz(second);
		Assert.Equal(0u, *(uint*)second);
		Assert.All(blocks, p => Assert.Throws<InvalidOperationException>(() => Module1.delete((void*)p)));
		// A further call on the now-null pointer must not throw.
		Module1.biz(second);
	}
}
