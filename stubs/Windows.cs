// Stand-in for the parts of user32, kernel32 and oleaut32 that the module calls, and for the process
// heap of the 32-bit program: blocks come zeroed from one mapping below 2 GB, and windows are entries
// of a table in memory, with small ints for handles. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal sealed class Window
{
	internal int Parent;
	internal uint Id;
	internal int Style;
	internal bool Enabled = true;
	internal int Check;
	internal string Text = "";
	internal readonly List<string> Items = new List<string>();
	internal int Selection = -1;
	internal int SelectionMark = -1;
	internal int Font;
	internal readonly HashSet<int> ChangedPages = new HashSet<int>();
}

internal partial class Module1
{
	private const int HeapSize = 1 << 28;

	private static nint s_heapNext;

	private static nint s_heapEnd;

	private static readonly HashSet<nint> s_liveBlocks = new HashSet<nint>();

	internal static readonly Dictionary<int, Window> Windows = new Dictionary<int, Window>();

	private static int s_lastHandle;

	internal static int Foreground;

	[DllImport("libc")]
	private static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

	/// <summary>
	/// Blocks are handed out one after another in 16-byte steps and never reused: delete only drops
	/// the address from the live set, unlike a real heap, which hands freed space out again.
	/// </summary>
	internal static unsafe void* Alloc(int size)
	{
		if (s_heapNext == 0)
		{
			// PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, asking for an address below 2 GB.
			s_heapNext = mmap(0x10000000, HeapSize, 3, 0x22, -1, 0);
			s_heapEnd = s_heapNext + HeapSize;
			if ((ulong)s_heapEnd > 0x80000000uL)
			{
				throw new OutOfMemoryException("no heap below 2 GB");
			}
		}
		nint p = s_heapNext;
		s_heapNext += (size + 16) & ~15;
		if (s_heapNext > s_heapEnd)
		{
			throw new OutOfMemoryException();
		}
		s_liveBlocks.Add(p);
		return (void*)p;
	}

	internal static unsafe void delete(void* p)
	{
		if (p != null && !s_liveBlocks.Remove((nint)p))
		{
			throw new InvalidOperationException("freeing a block that is not live");
		}
	}

	internal static int CreateWindow(int hWndParent, uint nID)
	{
		Windows.Add(++s_lastHandle, new Window { Parent = hWndParent, Id = nID });
		return s_lastHandle;
	}

	internal static int GetDlgItem(int hDlg, int nID)
	{
		foreach (KeyValuePair<int, Window> w in Windows)
		{
			if (w.Value.Parent == hDlg && w.Value.Id == (uint)nID)
			{
				return w.Key;
			}
		}
		return 0;
	}

	internal static int GetParent(int hWnd)
	{
		Window w;
		return Windows.TryGetValue(hWnd, out w) ? w.Parent : 0;
	}

	internal static int DestroyWindow(int hWnd)
	{
		if (!Windows.Remove(hWnd))
		{
			return 0;
		}
		foreach (KeyValuePair<int, Window> w in new List<KeyValuePair<int, Window>>(Windows))
		{
			if (w.Value.Parent == hWnd)
			{
				DestroyWindow(w.Key);
			}
		}
		return 1;
	}

	internal static int SendMessageW(int hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessage(hWnd, Msg, (int)wParam, lParam, null);
	}

	internal static unsafe int SendMessageW(int hWnd, uint Msg, uint wParam, char* lParam)
	{
		return SendMessage(hWnd, Msg, (int)wParam, 0, new string(lParam));
	}

	internal static unsafe int SendMessageW(int hWnd, uint Msg, void* wParam, int lParam)
	{
		return SendMessage(hWnd, Msg, (int)(nint)wParam, lParam, null);
	}

	/// <summary>
	/// Any message not listed below is dropped with 0 instead of reaching a window procedure.
	/// </summary>
	private static int SendMessage(int hWnd, uint Msg, int wParam, int lParam, string text)
	{
		Window w;
		if (!Windows.TryGetValue(hWnd, out w))
		{
			return 0;
		}
		int result = 0;
		switch (Msg)
		{
		case 48u:
			w.Font = wParam;
			break;
		case 240u:
			result = w.Check;
			break;
		case 241u:
			w.Check = wParam;
			break;
		case 323u:
			w.Items.Add(text);
			result = w.Items.Count - 1;
			break;
		case 327u:
			result = w.Selection;
			break;
		case 330u:
			result = (wParam == -1) ? w.Items.Count : wParam;
			w.Items.Insert(result, text);
			break;
		case 331u:
			w.Items.Clear();
			w.Selection = -1;
			break;
		case 332u:
			result = -1;
			for (int i = 1; i <= w.Items.Count && result == -1; i++)
			{
				int k = (wParam + i) % w.Items.Count;
				result = w.Items[k].StartsWith(text, StringComparison.OrdinalIgnoreCase) ? k : -1;
			}
			break;
		case 334u:
			w.Selection = (wParam >= 0 && wParam < w.Items.Count) ? wParam : -1;
			result = w.Selection;
			break;
		case 1128u:
			w.ChangedPages.Add(wParam);
			break;
		case 1133u:
			w.ChangedPages.Remove(wParam);
			break;
		case 4163u:
			result = w.SelectionMark;
			w.SelectionMark = lParam;
			break;
		}
		return result;
	}

	internal static int EnableWindow(int hWnd, int bEnable)
	{
		Window w;
		if (!Windows.TryGetValue(hWnd, out w))
		{
			return 0;
		}
		int wasDisabled = w.Enabled ? 0 : 1;
		w.Enabled = bEnable != 0;
		return wasDisabled;
	}

	internal static unsafe int GetWindowLongW(HWND__* hWnd, int nIndex)
	{
		Window w;
		return (nIndex == -16 && Windows.TryGetValue((int)(nint)hWnd, out w)) ? w.Style : 0;
	}

	internal static unsafe int SetWindowLongW(HWND__* hWnd, int nIndex, int dwNewLong)
	{
		Window w;
		if (nIndex != -16 || !Windows.TryGetValue((int)(nint)hWnd, out w))
		{
			return 0;
		}
		int old = w.Style;
		w.Style = dwNewLong;
		return old;
	}

	/// <summary>
	/// Any window in the table becomes foreground here, without the limits Windows puts on this
	/// call.
	/// </summary>
	internal static unsafe int SetForegroundWindow(HWND__* hWnd)
	{
		if (!Windows.ContainsKey((int)(nint)hWnd))
		{
			return 0;
		}
		Foreground = (int)(nint)hWnd;
		return 1;
	}

	internal static unsafe int CopyFileW(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists)
	{
		try
		{
			File.Copy(new string(lpExistingFileName), new string(lpNewFileName), bFailIfExists == 0);
			return 1;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	internal static unsafe void SysFreeString(ushort* bstrString)
	{
		delete(bstrString);
	}
}
