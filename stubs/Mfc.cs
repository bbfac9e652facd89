// Stand-in for the parts of MFC, ATL, comutil and BCGControlBar that the module calls: their types
// with the 32-bit sizes the module reads them with, and the routines it calls, working on the window
// table and heap of stubs/Windows.cs. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CObject
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CDumpContext
{
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct CRuntimeClass
{
}

[StructLayout(LayoutKind.Sequential, Size = 84)]
internal struct CWnd
{
}

[StructLayout(LayoutKind.Sequential, Size = 84)]
internal struct CButton
{
}

[StructLayout(LayoutKind.Sequential, Size = 84)]
internal struct CComboBox
{
}

[StructLayout(LayoutKind.Sequential, Size = 116)]
internal struct CDialog
{
}

[StructLayout(LayoutKind.Sequential, Size = 232)]
internal struct CPropertyPage
{
}

[StructLayout(LayoutKind.Sequential, Size = 496)]
internal struct CBCGPPropertyPage
{
}

[StructLayout(LayoutKind.Sequential, Size = 1344)]
internal struct CBCGPComboBox
{
}

[StructLayout(LayoutKind.Sequential, Size = 1344)]
internal struct CBCGPComboBoxEx
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CFont
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CRect
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagRECT
{
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct tagNMHDR
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HWND__
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct _NET_DISPLAY_USER
{
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct CStringArray
{
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct CArchive
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct _bstr_t
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct Data_t
	{
	}
}

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct CSimpleStringT
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct CStringT
	{
	}
}

internal unsafe struct CDataExchange
{
	internal int m_bSaveAndValidate;
	internal CWnd* m_pDlgWnd;
}

internal unsafe struct AFX_MSGMAP
{
	internal AFX_MSGMAP_ENTRY* lpEntries;
}

internal unsafe struct AFX_MSGMAP_ENTRY
{
	internal uint nMessage;
	internal uint nCode;
	internal uint nID;
	internal void* pfn;
}

internal sealed class CInvalidArgException : Exception
{
}

internal sealed class CArchiveException : Exception
{
	internal readonly int Cause;

	internal CArchiveException(int cause)
		: base("archive exception " + cause)
	{
		Cause = cause;
	}
}

internal partial class Module1
{
	private static unsafe char* s_emptyString;

	private static unsafe CRuntimeClass* s_bcgPropertyPageClass;

	private static unsafe CRuntimeClass* s_bcgDialogClass;

	/// <summary>The CWnd object of each window handle that has one.</summary>
	private static readonly Dictionary<int, nint> s_windowObjects = new Dictionary<int, nint>();

	/// <summary>The stream of each open archive, registered by the host under the archive's address.</summary>
	internal static readonly Dictionary<nint, Stream> Archives = new Dictionary<nint, Stream>();

	/// <summary>How often the base OnApply ran: here it has nothing else to show for it.</summary>
	internal static int BaseApplyCalls;

	internal static void AfxThrowInvalidArgException()
	{
		throw new CInvalidArgException();
	}

	/// <summary>
	/// The archive name is dropped here, whereas MFC keeps it in the exception it throws.
	/// </summary>
	internal static unsafe void AfxThrowArchiveException(int cause, char* lpszArchiveName)
	{
		throw new CArchiveException(cause);
	}

	internal static unsafe char* GetString(ATL.CSimpleStringT* b)
	{
		if (*(uint*)b != 0)
		{
			return (char*)*(uint*)b;
		}
		if (s_emptyString == null)
		{
			s_emptyString = (char*)Alloc(2);
		}
		return s_emptyString;
	}

	internal static unsafe void Empty(ATL.CStringT* b)
	{
		delete((void*)*(uint*)b);
		*(uint*)b = 0;
	}

	internal static unsafe int Compare(ATL.CStringT* b, char* psz)
	{
		return string.CompareOrdinal(GetManagedString(b), new string(psz));
	}

	internal static unsafe void SetManagedString(ATL.CStringT* b, string value)
	{
		Empty(b);
		if (value.Length != 0)
		{
			char* p = (char*)Alloc((value.Length + 1) * 2);
			value.AsSpan().CopyTo(new Span<char>(p, value.Length));
			*(uint*)b = (uint)p;
		}
	}

	internal static unsafe string GetManagedString(ATL.CStringT* b)
	{
		return new string(GetString((ATL.CSimpleStringT*)b));
	}

	/// <summary>
	/// Unlike CArray, growth takes exactly nNewSize slots and never uses the stored grow-by, so
	/// each append past the end reallocates and copies. New slots come zeroed from Alloc rather
	/// than constructed.
	/// </summary>
	internal static unsafe void SetSize(CStringArray* b, int nNewSize, int nGrowBy)
	{
		if (nGrowBy >= 0)
		{
			*(int*)((nint)b + 16L) = nGrowBy;
		}
		uint buffer = *(uint*)((nint)b + 4L);
		for (int i = nNewSize; i < *(int*)((nint)b + 8L); i++)
		{
			Empty((ATL.CStringT*)(buffer + i * 4));
		}
		if (nNewSize == 0)
		{
			delete((void*)buffer);
			buffer = 0;
			*(int*)((nint)b + 12L) = 0;
		}
		else if (nNewSize > *(int*)((nint)b + 12L))
		{
			uint grown = (uint)Alloc(nNewSize * 4);
			Buffer.MemoryCopy((void*)buffer, (void*)grown, nNewSize * 4, *(int*)((nint)b + 8L) * 4);
			delete((void*)buffer);
			buffer = grown;
			*(int*)((nint)b + 12L) = nNewSize;
		}
		*(uint*)((nint)b + 4L) = buffer;
		*(int*)((nint)b + 8L) = nNewSize;
	}

	internal static unsafe void SetAtGrow(CStringArray* b, int nIndex, ATL.CStringT* newElement)
	{
		if (nIndex < 0)
		{
			AfxThrowInvalidArgException();
		}
		if (nIndex >= *(int*)((nint)b + 8L))
		{
			SetSize(b, nIndex + 1, -1);
		}
		SetManagedString((ATL.CStringT*)(*(uint*)((nint)b + 4L) + nIndex * 4), GetManagedString(newElement));
	}

	internal static unsafe void FreeDataChain(nint p)
	{
		while (p != 0)
		{
			nint next = *(int*)p;
			delete((void*)p);
			p = next;
		}
	}

	internal static unsafe void DeleteArray(uint p)
	{
		delete((void*)p);
	}

	internal static unsafe void Release(uint p)
	{
		if (--*(int*)(p + 8) == 0)
		{
			Free((_bstr_t.Data_t*)p);
			delete((void*)p);
		}
	}

	internal static unsafe void Write(CArchive* ar, void* lpBuf, uint nMax)
	{
		Archives[(nint)ar].Write(new ReadOnlySpan<byte>(lpBuf, (int)nMax));
	}

	internal static unsafe uint Read(CArchive* ar, void* lpBuf, uint nMax)
	{
		return (uint)Archives[(nint)ar].ReadAtLeast(new Span<byte>(lpBuf, (int)nMax), (int)nMax, false);
	}

	/// <summary>
	/// A handle with no attached object gets one that is kept and reused, where MFC would make a
	/// temporary one.
	/// </summary>
	internal static unsafe CWnd* GetDlgItem(CWnd* b, uint nID)
	{
		int hWnd = GetDlgItem(*(int*)((nint)b + 32L), (int)nID);
		if (hWnd == 0)
		{
			return null;
		}
		nint wnd;
		if (!s_windowObjects.TryGetValue(hWnd, out wnd))
		{
			wnd = (nint)Alloc(sizeof(CWnd));
			*(int*)(wnd + 32) = hWnd;
			s_windowObjects.Add(hWnd, wnd);
		}
		return (CWnd*)wnd;
	}

	internal static unsafe int EnableWindow(CWnd* b, int bEnable)
	{
		return EnableWindow(*(int*)((nint)b + 32L), bEnable);
	}

	internal static unsafe void SetModified(CWnd* b, int bChanged)
	{
		int hWnd = *(int*)((nint)b + 32L);
		SendMessageW(GetParent(hWnd), (bChanged != 0) ? 1128u : 1133u, (uint)hWnd, 0);
	}

	/// <summary>
	/// Returns 1 and does nothing else, while MFC's dialog base runs UpdateData(FALSE), so
	/// DoDataExchange is never reached from here.
	/// </summary>
	internal static unsafe int OnInitDialog(CBCGPPropertyPage* b)
	{
		return 1;
	}

	internal static unsafe int OnApply(CPropertyPage* b)
	{
		BaseApplyCalls++;
		return 1;
	}

	/// <summary>
	/// Always 0, where CWnd::Default passes the current message to the default window procedure.
	/// </summary>
	internal static unsafe int Default(CWnd* b)
	{
		return 0;
	}

	internal static unsafe void Destroy(CBCGPComboBox* b)
	{
		DestroyWindow(*(int*)((nint)b + 32L));
		*(int*)((nint)b + 32L) = 0;
	}

	internal static unsafe CRuntimeClass* GetBCGPPropertyPageClass()
	{
		if (s_bcgPropertyPageClass == null)
		{
			s_bcgPropertyPageClass = (CRuntimeClass*)Alloc(sizeof(CRuntimeClass));
		}
		return s_bcgPropertyPageClass;
	}

	internal static unsafe CRuntimeClass* GetBCGPDialogClass()
	{
		if (s_bcgDialogClass == null)
		{
			s_bcgDialogClass = (CRuntimeClass*)Alloc(sizeof(CRuntimeClass));
		}
		return s_bcgDialogClass;
	}

	/// <summary>CDialog::Create from a template of Templates: the dialog and one child per control id.</summary>
	internal static unsafe int Create(CDialog* b, ushort nIDTemplate, CWnd* pParentWnd)
	{
		uint[] controls;
		if (!Templates.TryGetValue(nIDTemplate, out controls))
		{
			return 0;
		}
		int hWnd = CreateWindow((pParentWnd != null) ? *(int*)((nint)pParentWnd + 32L) : 0, 0u);
		foreach (uint nID in controls)
		{
			CreateWindow(hWnd, nID);
		}
		*(int*)((nint)b + 32L) = hWnd;
		return 1;
	}

	private static unsafe int DialogItem(CDataExchange* pDX, uint nIDC)
	{
		int hWnd = GetDlgItem(*(int*)((nint)pDX->m_pDlgWnd + 32L), (int)nIDC);
		if (hWnd == 0)
		{
			throw new NotSupportedException("the dialog has no control " + nIDC);
		}
		return hWnd;
	}

	internal static unsafe void DDX_Control(CDataExchange* pDX, uint nIDC, CWnd* rControl)
	{
		if (*(int*)((nint)rControl + 32L) == 0)
		{
			int hWnd = DialogItem(pDX, nIDC);
			*(int*)((nint)rControl + 32L) = hWnd;
			s_windowObjects[hWnd] = (nint)rControl;
		}
	}

	internal static unsafe void DDX_Text(CDataExchange* pDX, uint nIDC, ATL.CStringT* value)
	{
		Window w = Windows[DialogItem(pDX, nIDC)];
		if (pDX->m_bSaveAndValidate != 0)
		{
			SetManagedString(value, w.Text);
		}
		else
		{
			w.Text = GetManagedString(value);
		}
	}

	internal static unsafe void DDX_Check(CDataExchange* pDX, int nIDC, int* value)
	{
		int hWnd = DialogItem(pDX, (uint)nIDC);
		if (pDX->m_bSaveAndValidate != 0)
		{
			*value = SendMessageW(hWnd, 240u, 0u, 0);
		}
		else
		{
			SendMessageW(hWnd, 241u, (uint)*value, 0);
		}
	}

	/// <summary>
	/// MFC's routing of a message to the handler that the map names for it: 1 when one is called.
	/// WM_NOTIFY (78) handlers take the notification header and a result; all others the target only.
	/// </summary>
	internal static unsafe int OnCmdMsg(AFX_MSGMAP* pMap, void* target, uint nMessage, uint nCode, uint nID, tagNMHDR* pNMHDR)
	{
		// Only this one table is searched, and only exact ids match; MFC also follows base class
		// maps and id ranges.
		for (AFX_MSGMAP_ENTRY* e = pMap->lpEntries; e->pfn != null; e++)
		{
			if (e->nMessage == nMessage && e->nCode == nCode && e->nID == nID)
			{
				if (nMessage == 78)
				{
					int result = 0;
					((delegate*<void*, tagNMHDR*, int*, void>)e->pfn)(target, pNMHDR, &result);
				}
				else
				{
					((delegate*<void*, void>)e->pfn)(target);
				}
				return 1;
			}
		}
		return 0;
	}
}
