/*
 * Module1 holds helpers for several property pages and dialogs, and for the list, array, string
 * and rectangle types they use. Each page has the same three parts: a base-class getter, a
 * DoDataExchange that binds dialog item IDs to control wrappers at fixed byte offsets inside the
 * page object, and a message-map getter. Click handlers then reach those controls either by ID
 * through GetDlgItem or by reading a window handle at wrapper offset + 32. Any wrapper whose
 * handle is read at + 32 must be bound by DoDataExchange before a handler runs. The remaining
 * helpers wrap Win32 messages, walk node lists, or do raw element and rectangle arithmetic.
 */
using System;

internal partial class Module1
{
	/// <summary>
	/// Returns the property-page runtime class as the base of the archive info page, so runtime
	/// type checks treat that page as one.
	/// </summary>
	internal static unsafe CRuntimeClass* GetArchiveInfoPageBaseClass()
	{
		return GetBCGPPropertyPageClass();
	}

	/// <summary>
	/// Binds controls 1018, 1031 and 1027 to wrappers at offsets 496, 2392 and 3776. The gaps
	/// between these offsets are the space each wrapper takes, so the offsets must change together
	/// if a wrapper type changes size.
	/// </summary>
	internal static unsafe void DoDataExchange(CArchiveInfoPage* b, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1018u, (CWnd*)((nint)b + 496L));
		DDX_Control(pDX, 1031u, (CWnd*)((nint)b + 2392L));
		DDX_Control(pDX, 1027u, (CWnd*)((nint)b + 3776L));
	}

	/// <summary>
	/// The page pointer is not used; the same static message map serves every instance.
	/// </summary>
	internal static unsafe AFX_MSGMAP* GetMessageMap(CArchiveInfoPage* b)
	{
		return GetArchiveInfoPageMessageMap();
	}

	internal static unsafe void OnBnClicked1024(CArchiveInfoPage* b)
	{
		// Message 240 (BM_GETCHECK) is sent to the handle at offset 32 of the wrapper for item
		// 1024. A result of 0 means unchecked, and every dependent control is then disabled.
		if (SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1024u) + 32L), 240u, 0u, 0) == 0)
		{
			EnableWindow(GetDlgItem((CWnd*)b, 1027u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1025u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1011u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1012u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1013u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1014u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1015u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1016u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1031u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1018u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1028u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1029u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1030u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1031u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1032u), 0);
		}
		else
		{
			// Checked state: the dependent controls are enabled again.
			EnableWindow(GetDlgItem((CWnd*)b, 1027u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1025u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1025u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1011u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1012u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1013u), 1);
			// Items 1014 and 1015 are enabled only while 1013 is also checked. Otherwise they keep
			// whatever state OnBnClicked1012 or OnBnClicked1013 last gave them.
			if (SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1013u) + 32L), 240u, 0u, 0) != 0)
			{
				EnableWindow(GetDlgItem((CWnd*)b, 1014u), 0);
				EnableWindow(GetDlgItem((CWnd*)b, 1015u), 0);
				EnableWindow(GetDlgItem((CWnd*)b, 1014u), 1);
				EnableWindow(GetDlgItem((CWnd*)b, 1015u), 1);
			}
			EnableWindow(GetDlgItem((CWnd*)b, 1016u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1031u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1018u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1028u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1029u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1030u), 0);
			EnableWindow(GetDlgItem((CWnd*)b, 1030u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1031u), 1);
			EnableWindow(GetDlgItem((CWnd*)b, 1032u), 1);
		}
	}

	/// <summary>
	/// Disables 1014 and 1015. OnBnClicked1013 enables them, and OnBnClicked1024 applies the same
	/// rule when it re-enables the group.
	/// </summary>
	internal static unsafe void OnBnClicked1012(CArchiveInfoPage* b)
	{
		EnableWindow(GetDlgItem((CWnd*)b, 1014u), 0);
		EnableWindow(GetDlgItem((CWnd*)b, 1015u), 0);
	}

	/// <summary>
	/// Ends with 1014 and 1015 enabled, the state that OnBnClicked1024 also chooses when 1013 is
	/// checked.
	/// </summary>
	internal static unsafe void OnBnClicked1013(CArchiveInfoPage* b)
	{
		EnableWindow(GetDlgItem((CWnd*)b, 1014u), 0);
		EnableWindow(GetDlgItem((CWnd*)b, 1015u), 0);
		EnableWindow(GetDlgItem((CWnd*)b, 1014u), 1);
		EnableWindow(GetDlgItem((CWnd*)b, 1015u), 1);
	}

	/// <summary>
	/// Offset 8 holds the tail node and the element sits 8 bytes into a node, the same place
	/// RemoveAll(StringList) reads it. An empty list (tail 0) raises an invalid-argument exception
	/// instead of returning a pointer.
	/// </summary>
	internal static unsafe HWND__** GetTail(HwndList* b)
	{
		uint tail = *(uint*)((nint)b + 8L);
		if (tail == 0)
		{
			AfxThrowInvalidArgException();
		}
		return (HWND__**)(tail + 8);
	}

	internal static unsafe int Create(CDialog* b, uint nIDTemplate, CWnd* pParentWnd)
	{
		// nIDTemplate is narrowed to 16 bits, so only IDs up to 65535 pass through unchanged; for
		// example, 65537 becomes 1.
		return Create(b, (ushort)nIDTemplate, pParentWnd);
	}

	internal static unsafe void Enable(CWnd* b)
	{
		// Offset 32 of a CWnd holds its window handle; every wrapper helper below reads it there.
		EnableWindow(*(int*)((nint)b + 32L), 1);
	}

	internal static unsafe void Disable(CWnd* b)
	{
		EnableWindow(*(int*)((nint)b + 32L), 0);
	}

	internal static unsafe void Dump(CObject* b, CDumpContext* dc)
	{
	}

	internal static unsafe void bio(CObject* b)
	{
	}

	/// <summary>
	/// Clears the head, tail and count fields. It then hands the block chain at offset 20 to
	/// FreeDataChain and zeroes it, so a second call does not pass the same block again.
	/// </summary>
	internal static unsafe void RemoveAll(HwndList* b)
	{
		// The first word of each node is the next-node pointer, which the loop follows until it
		// reaches null.
		HwndList.CNode* p = (HwndList.CNode*)*(uint*)((nint)b + 4L);
		if (p != null)
		{
			do
			{
				p = (HwndList.CNode*)*(uint*)p;
			}
			while (p != null);
		}
		*(int*)((nint)b + 12L) = 0;
		*(int*)((nint)b + 16L) = 0;
		*(int*)((nint)b + 8L) = 0;
		*(int*)((nint)b + 4L) = 0;
		// The nodes are not freed one at a time; they live in the blocks chained from offset 20,
		// which FreeDataChain releases in one call.
		FreeDataChain(*(int*)((nint)b + 20L));
		*(int*)((nint)b + 20L) = 0;
	}

	internal static unsafe void Serialize(CObject* b, CArchive* ar)
	{
	}

	internal static unsafe void RemoveAll(CStringArray* b)
	{
		// A new size of 0 with grow-by -1 empties the array and leaves the growth setting as it
		// was.
		SetSize(b, 0, -1);
	}

	internal static unsafe int CopyFile(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists)
	{
		return CopyFileW(lpExistingFileName, lpNewFileName, bFailIfExists);
	}

	internal static unsafe ATL.CStringT* ElementAt(CStringArray* b, int nIndex)
	{
		// The valid range is 0 to count - 1, with the count at offset 8. A negative or too-large
		// index throws instead of reading past the buffer.
		if (nIndex < 0 || nIndex >= *(int*)((nint)b + 8L))
		{
			AfxThrowInvalidArgException();
			return null;
		}
		// Elements are 4 bytes each from the data pointer at offset 4, so index 3 resolves to data
		// + 12.
		return (ATL.CStringT*)((long)nIndex * 4L + *(uint*)((nint)b + 4L));
	}

	/// <summary>
	/// Frees the wide string with SysFreeString and the second buffer at offset 4 with DeleteArray.
	/// Each pointer is zeroed, so calling this twice frees nothing twice.
	/// </summary>
	internal static unsafe void Free(_bstr_t.Data_t* b)
	{
		if (*(uint*)b != 0)
		{
			SysFreeString((ushort*)*(uint*)b);
			*(int*)b = 0;
		}
		if (*(uint*)((nint)b + 4L) != 0)
		{
			DeleteArray(*(uint*)((nint)b + 4L));
			*(int*)((nint)b + 4L) = 0;
		}
	}

	/// <summary>
	/// The pointer is zeroed after Release, so a repeat call sees 0 and does nothing.
	/// </summary>
	internal static unsafe void biy(_bstr_t* b)
	{
		uint data = *(uint*)b;
		if (data != 0)
		{
			Release(data);
			*(int*)b = 0;
		}
	}

	/// <summary>
	/// Same steps as biy: Release once, then zero the pointer so a repeat call does nothing.
	/// </summary>
	internal static unsafe void biz(_bstr_t* b)
	{
		uint data = *(uint*)b;
		if (data != 0)
		{
			Release(data);
			*(int*)b = 0;
		}
	}

	/// <summary>
	/// Fields are stored in left, top, right, bottom order at offsets 0, 4, 8 and 12. Width and
	/// Height read this same layout. Returns p so the call can be chained.
	/// </summary>
	internal static unsafe CRect* SetRect(CRect* p, int l, int t, int r, int b)
	{
		*(int*)p = l;
		*(int*)((nint)p + 4L) = t;
		*(int*)((nint)p + 8L) = r;
		*(int*)((nint)p + 12L) = b;
		return p;
	}

	internal static unsafe void SetCheck(CButton* b, int nCheck)
	{
		// Message 241 (BM_SETCHECK): nCheck 0 clears the button and 1 checks it.
		SendMessageW(*(int*)((nint)b + 32L), 241u, (uint)nCheck, 0);
	}

	internal static unsafe int SetCurSel(CComboBox* b, int nSelect)
	{
		// Message 334 (CB_SETCURSEL): nSelect -1 clears the selection.
		return SendMessageW(*(int*)((nint)b + 32L), 334u, (uint)nSelect, 0);
	}

	internal static unsafe int AddString(CComboBox* b, char* lpszString)
	{
		// Message 323 (CB_ADDSTRING) returns the index of the new item, or a negative error value.
		return SendMessageW(*(int*)((nint)b + 32L), 323u, 0u, lpszString);
	}

	internal static unsafe void SetFont(CWnd* b, CFont* pFont, int bRedraw)
	{
		// The font handle sits at offset 4 of the CFont. A null pFont sends a null handle, which
		// sets the control back to the system font.
		void* lParam = (pFont != null) ? (void*)*(uint*)((nint)pFont + 4L) : null;
		// Message 48 is WM_SETFONT. bRedraw nonzero repaints the control at once.
		SendMessageW(*(int*)((nint)b + 32L), 48u, lParam, bRedraw);
	}

	internal static unsafe void DoDataExchange(CWnd* b, CDataExchange* pDX)
	{
	}

	internal static unsafe void bjh(void* p)
	{
		delete(p);
	}

	internal static unsafe CRuntimeClass* GetArchiveScheduleMonthlyBaseClass()
	{
		return GetBCGPDialogClass();
	}

	/// <summary>
	/// Controls 1048 and 1061 are bound at offsets 496 and 1840. The weekly dialog binds 1048 at
	/// 488 instead, so the offsets are specific to each class.
	/// </summary>
	internal static unsafe void DoDataExchange(CArchiveScheduleMonthly* b, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1048u, (CWnd*)((nint)b + 496L));
		DDX_Control(pDX, 1061u, (CWnd*)((nint)b + 1840L));
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CArchiveScheduleMonthly* b)
	{
		return GetArchiveScheduleMonthlyMessageMap();
	}

	internal static unsafe void bjv(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bjw(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bjx(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bjy(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bjz(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bka(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bkb(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bkc(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bkd(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bke(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bkf(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bkg(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bkh(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bki(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bkj(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bkk(CArchiveScheduleMonthly* b)
	{
	}

	internal static unsafe void bkl(CArchiveScheduleMonthly* b)
	{
	}

	/// <summary>
	/// Message 241 (BM_SETCHECK) with 0 clears 31 day boxes. This list must stay the same as the
	/// one in OnSelectAllDays, or select-all and clear-all would act on different sets.
	/// </summary>
	internal static unsafe void OnClearAllDays(CArchiveScheduleMonthly* b)
	{
		// Each call resolves the control by ID through GetDlgItem and then reads its handle at
		// offset 32. An ID missing from the dialog template would have no control to resolve here.
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1053u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1054u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1055u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1056u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1057u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1058u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1059u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1098u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1060u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1063u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1064u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1065u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1066u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1067u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1068u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1069u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1070u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1071u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1085u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1086u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1087u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1088u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1089u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1090u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1091u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1092u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1093u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1094u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1095u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1096u) + 32L), 241u, 0u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1097u) + 32L), 241u, 0u, 0);
	}

	/// <summary>
	/// Checks the same 31 boxes that OnClearAllDays clears. Control 1098 sits between 1059 and 1060 in
	/// both lists.
	/// </summary>
	internal static unsafe void OnSelectAllDays(CArchiveScheduleMonthly* b)
	{
		// wParam 1 sets the checked state; the ID order matches OnClearAllDays line for line.
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1053u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1054u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1055u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1056u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1057u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1058u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1059u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1098u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1060u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1063u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1064u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1065u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1066u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1067u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1068u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1069u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1070u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1071u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1085u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1086u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1087u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1088u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1089u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1090u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1091u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1092u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1093u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1094u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1095u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1096u) + 32L), 241u, 1u, 0);
		SendMessageW(*(int*)((nint)GetDlgItem((CWnd*)b, 1097u) + 32L), 241u, 1u, 0);
	}

	internal static unsafe void bku(CObject* b)
	{
	}

	internal static unsafe int GetCurSel(CComboBox* b)
	{
		// Message 327 (CB_GETCURSEL) returns the selected index, or -1 when nothing is selected.
		return SendMessageW(*(int*)((nint)b + 32L), 327u, 0u, 0);
	}

	internal static unsafe CRuntimeClass* GetArchiveScheduleWeeklyBaseClass()
	{
		return GetBCGPDialogClass();
	}

	internal static unsafe void DoDataExchange(CArchiveScheduleWeekly* b, CDataExchange* pDX)
	{
		// Same IDs as the monthly dialog but at offsets 488 and 1832, because this class lays out
		// its members differently.
		DDX_Control(pDX, 1048u, (CWnd*)((nint)b + 488L));
		DDX_Control(pDX, 1049u, (CWnd*)((nint)b + 1832L));
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CArchiveScheduleWeekly* b)
	{
		return GetArchiveScheduleWeeklyMessageMap();
	}

	internal static unsafe CRuntimeClass* GetAuthenticationInformationPageBaseClass()
	{
		return GetBCGPPropertyPageClass();
	}

	internal static unsafe void Destroy(CComboBox1* b)
	{
		// Casts to the base combo type so that base class's Destroy runs.
		Destroy((CBCGPComboBox*)b);
	}

	internal static unsafe void DoDataExchange(CAuthenticationInformationPage* b, CDataExchange* pDX)
	{
		// Offsets step by 116 for the first group of small wrappers (496, 612, 728, 844) and by
		// 1168 for the next (960, 2128, 3296, 4464). OnNMClick1083 and OnNMClick1084 read handles
		// at these offsets + 32, so they must change together.
		DDX_Control(pDX, 1007u, (CWnd*)((nint)b + 496L));
		DDX_Control(pDX, 1040u, (CWnd*)((nint)b + 612L));
		DDX_Control(pDX, 1041u, (CWnd*)((nint)b + 728L));
		DDX_Control(pDX, 1042u, (CWnd*)((nint)b + 844L));
		DDX_Control(pDX, 1003u, (CWnd*)((nint)b + 960L));
		DDX_Control(pDX, 1037u, (CWnd*)((nint)b + 2128L));
		DDX_Control(pDX, 1038u, (CWnd*)((nint)b + 3296L));
		DDX_Control(pDX, 1039u, (CWnd*)((nint)b + 4464L));
		DDX_Control(pDX, 1005u, (CWnd*)((nint)b + 5632L));
		DDX_Control(pDX, 1002u, (CWnd*)((nint)b + 7584L));
		DDX_Control(pDX, 1074u, (CWnd*)((nint)b + 8764L));
		DDX_Control(pDX, 1026u, (CWnd*)((nint)b + 8880L));
		DDX_Control(pDX, 1027u, (CWnd*)((nint)b + 10820L));
		DDX_Control(pDX, 1031u, (CWnd*)((nint)b + 12728L));
		DDX_Control(pDX, 1083u, (CWnd*)((nint)b + 14740L));
		DDX_Control(pDX, 1084u, (CWnd*)((nint)b + 15088L));
		DDX_Control(pDX, 1006u, (CWnd*)((nint)b + 15408L));
		DDX_Control(pDX, 1126u, (CWnd*)((nint)b + 17360L));
		DDX_Control(pDX, 1053u, (CWnd*)((nint)b + 18528L));
		// Item 1053 is bound twice: as a control wrapper at 18528 and as an int check state at
		// 20480. DDX_Check fills the int on load and reads it back on save.
		DDX_Check(pDX, 1053, (int*)((nint)b + 20480L));
		DDX_Control(pDX, 1029u, (CWnd*)((nint)b + 20484L));
		DDX_Control(pDX, 1128u, (CWnd*)((nint)b + 20600L));
		DDX_Control(pDX, 1079u, (CWnd*)((nint)b + 22496L));
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CAuthenticationInformationPage* b)
	{
		return GetAuthenticationInformationPageMessageMap();
	}

	internal static unsafe void OnNMClick1083(CAuthenticationInformationPage* b, tagNMHDR* pNMHDR, int* pResult)
	{
		// SetModified(1) marks the page as changed, so the sheet can offer Apply.
		SetModified((CWnd*)b, 1);
		// The handle comes from the wrapper bound to 1083 at 14740: 14740 + 32 = 14772. Message
		// 4163 goes out with wParam 0 and lParam -1.
		SendMessageW(*(int*)((nint)b + 14772L), 4163u, 0u, -1);
		*pResult = 0;
	}

	/// <summary>
	/// Same as OnNMClick1083, but for control 1084: 15088 + 32 = 15120.
	/// </summary>
	internal static unsafe void OnNMClick1084(CAuthenticationInformationPage* b, tagNMHDR* pNMHDR, int* pResult)
	{
		SetModified((CWnd*)b, 1);
		SendMessageW(*(int*)((nint)b + 15120L), 4163u, 0u, -1);
		*pResult = 0;
	}

	/// <summary>
	/// A double-click takes the same steps as a single click on 1083.
	/// </summary>
	internal static unsafe void OnNMDblclk1083(CAuthenticationInformationPage* b, tagNMHDR* pNMHDR, int* pResult)
	{
		SetModified((CWnd*)b, 1);
		SendMessageW(*(int*)((nint)b + 14772L), 4163u, 0u, -1);
		*pResult = 0;
	}

	/// <summary>
	/// A double-click takes the same steps as a single click on 1084.
	/// </summary>
	internal static unsafe void OnNMDblclk1084(CAuthenticationInformationPage* b, tagNMHDR* pNMHDR, int* pResult)
	{
		SetModified((CWnd*)b, 1);
		SendMessageW(*(int*)((nint)b + 15120L), 4163u, 0u, -1);
		*pResult = 0;
	}

	/// <summary>
	/// Unlike the other lists' RemoveAll, this calls Empty on each node's element at node + 8 before
	/// the list fields are cleared and the blocks are released.
	/// </summary>
	internal static unsafe void RemoveAll(StringList* b)
	{
		StringList.CNode* p = (StringList.CNode*)*(uint*)((nint)b + 4L);
		if (p != null)
		{
			do
			{
				// The string element sits 8 bytes into each node, past the next pointer at 0 and a
				// second pointer at 4. It must be emptied while the node is still reachable,
				// because FreeDataChain then releases the node memory.
				Empty((ATL.CStringT*)((nint)p + 8));
				p = (StringList.CNode*)*(uint*)p;
			}
			while (p != null);
		}
		*(int*)((nint)b + 12L) = 0;
		*(int*)((nint)b + 16L) = 0;
		*(int*)((nint)b + 8L) = 0;
		*(int*)((nint)b + 4L) = 0;
		FreeDataChain(*(int*)((nint)b + 20L));
		*(int*)((nint)b + 20L) = 0;
	}

	/// <summary>
	/// Throws on either null. Returns 1 only when Compare reports a match (0), which is the reverse of
	/// a comparison result.
	/// </summary>
	internal static unsafe int CompareElements(ATL.CStringT* pElement1, ATL.CStringT* pElement2)
	{
		if (pElement1 == null || pElement2 == null)
		{
			AfxThrowInvalidArgException();
		}
		// The second string is passed as its raw character buffer through GetString.
		return (Compare(pElement1, GetString((ATL.CSimpleStringT*)pElement2)) == 0) ? 1 : 0;
	}

	internal static unsafe void RemoveAll(bm* b)
	{
		// Follows each node's next pointer at offset 0 until it reaches null. Then the same fields
		// as in the other list types are cleared and the block chain is released.
		bm.CNode* p = (bm.CNode*)*(uint*)((nint)b + 4L);
		if (p != null)
		{
			do
			{
				p = (bm.CNode*)*(uint*)p;
			}
			while (p != null);
		}
		*(int*)((nint)b + 12L) = 0;
		*(int*)((nint)b + 16L) = 0;
		*(int*)((nint)b + 8L) = 0;
		*(int*)((nint)b + 4L) = 0;
		FreeDataChain(*(int*)((nint)b + 20L));
		*(int*)((nint)b + 20L) = 0;
	}

	internal static unsafe void SerializeElements(CArchive* ar, ST_COMP_INFO** pElements, int nCount)
	{
		// A null buffer is allowed only when nCount is 0; any other count with null throws.
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		// Bit 1 of the archive mode at offset 24 selects the direction. When clear, the elements
		// are written with Write; when set, they are read with Read.
		if ((*(uint*)((nint)ar + 24L) & 1u) == 0)
		{
			uint remaining = (uint)nCount;
			if (nCount > 0)
			{
				do
				{
					// 536870911 is the largest count whose byte size fits in an int: 536870911 × 4
					// = 2147483644. The pointer advance casts size to int, so a larger chunk would
					// not fit.
					uint chunk = (remaining >= 536870911) ? 536870911u : remaining;
					uint size = chunk * 4;
					Write(ar, pElements, size);
					remaining -= chunk;
					// Moves pElements past the bytes just written, so the next chunk starts where
					// this one ended.
					pElements = (ST_COMP_INFO**)((int)size + (nint)pElements);
				}
				while (remaining > 0);
			}
		}
		else
		{
			uint remaining = (uint)nCount;
			if (nCount <= 0)
			{
				return;
			}
			while (true)
			{
				uint chunk = (remaining >= 536870911) ? 536870911u : remaining;
				uint size = chunk * 4;
				// A short read means the archive ran out of data. The loop breaks and throws an
				// archive exception with cause 3 instead of returning half-filled elements.
				if (Read(ar, pElements, size) != size)
				{
					break;
				}
				remaining -= chunk;
				pElements = (ST_COMP_INFO**)((int)size + (nint)pElements);
				if (remaining > 0)
				{
					continue;
				}
				return;
			}
			AfxThrowArchiveException(3, null);
		}
	}

	internal static unsafe int Width(CRect* b)
	{
		// right - left; for example, {10,10,50,50} gives 40.
		return *(int*)((nint)b + 8L) - *(int*)b;
	}

	internal static unsafe int FindString(CComboBox* b, int nStartAfter, char* lpszString)
	{
		// Message 332 (CB_FINDSTRING) does a prefix match starting after nStartAfter. A value of
		// -1 searches from the top; the result is the index found or a negative value.
		return SendMessageW(*(int*)((nint)b + 32L), 332u, (uint)nStartAfter, lpszString);
	}

	internal static unsafe int Add(CStringArray* b, ATL.CStringT* newElement)
	{
		// The current count at offset 8 is the index the new element gets. SetAtGrow grows the
		// array by one, so with 3 elements the new one goes to index 3 and 3 is returned.
		int size = *(int*)((nint)b + 8L);
		SetAtGrow(b, size, newElement);
		return size;
	}

	internal static unsafe CRuntimeClass* GetColumnNameMappingInformationPageBaseClass()
	{
		return GetBCGPPropertyPageClass();
	}

	internal static unsafe void Destroy(CBCGPComboBoxEx* b)
	{
		Destroy((CBCGPComboBox*)b);
	}

	internal static unsafe void DoDataExchange(CColumnNameMappingInformationPage* b, CDataExchange* pDX)
	{
		// Eight of these wrappers sit 1344 bytes apart, from 520 up to 9928, the same offsets
		// OnResetCombos reads handles from at + 32.
		DDX_Control(pDX, 1091u, (CWnd*)((nint)b + 520L));
		DDX_Control(pDX, 1012u, (CWnd*)((nint)b + 1864L));
		DDX_Control(pDX, 1013u, (CWnd*)((nint)b + 3208L));
		DDX_Control(pDX, 1014u, (CWnd*)((nint)b + 4552L));
		DDX_Control(pDX, 1015u, (CWnd*)((nint)b + 5896L));
		DDX_Control(pDX, 1019u, (CWnd*)((nint)b + 7240L));
		DDX_Control(pDX, 1016u, (CWnd*)((nint)b + 8584L));
		DDX_Control(pDX, 1020u, (CWnd*)((nint)b + 9928L));
		DDX_Control(pDX, 1026u, (CWnd*)((nint)b + 11436L));
		DDX_Control(pDX, 1128u, (CWnd*)((nint)b + 13332L));
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CColumnNameMappingInformationPage* b)
	{
		return GetColumnNameMappingInformationPageMessageMap();
	}

	internal static unsafe int OnInitDialog(CColumnNameMappingInformationPage* b)
	{
		// The base OnInitDialog runs first, so the controls are bound before ResetCombos touches
		// them.
		OnInitDialog((CBCGPPropertyPage*)b);
		ResetCombos(b);
		// Returning 1 lets Windows put focus on the first control.
		return 1;
	}

	/// <summary>
	/// Each combo's handle is read at its DDX offset + 32, for example 520 + 32 = 552. Message 331
	/// (CB_RESETCONTENT) empties all eight combos bound in DoDataExchange before they are enabled
	/// again. The calls to SetModified with 1 and then 0 bracket the whole reset.
	/// </summary>
	internal static unsafe void OnResetCombos(CColumnNameMappingInformationPage* b)
	{
		SetModified((CWnd*)b, 1);
		SendMessageW(*(int*)((nint)b + 552L), 331u, 0u, 0);
		SendMessageW(*(int*)((nint)b + 1896L), 331u, 0u, 0);
		SendMessageW(*(int*)((nint)b + 3240L), 331u, 0u, 0);
		SendMessageW(*(int*)((nint)b + 4584L), 331u, 0u, 0);
		SendMessageW(*(int*)((nint)b + 5928L), 331u, 0u, 0);
		SendMessageW(*(int*)((nint)b + 7272L), 331u, 0u, 0);
		SendMessageW(*(int*)((nint)b + 8616L), 331u, 0u, 0);
		SendMessageW(*(int*)((nint)b + 9960L), 331u, 0u, 0);
		EnableWindow((CWnd*)((nint)b + 520L), 1);
		EnableWindow((CWnd*)((nint)b + 1864L), 1);
		EnableWindow((CWnd*)((nint)b + 3208L), 1);
		EnableWindow((CWnd*)((nint)b + 4552L), 1);
		EnableWindow((CWnd*)((nint)b + 5896L), 1);
		EnableWindow((CWnd*)((nint)b + 7240L), 1);
		EnableWindow((CWnd*)((nint)b + 8584L), 1);
		EnableWindow((CWnd*)((nint)b + 9928L), 1);
		SetModified((CWnd*)b, 0);
	}

	/// <summary>
	/// When AllCombosSelected returns false, the page returns 1 without calling the base OnApply.
	/// </summary>
	internal static unsafe int OnApply(CColumnNameMappingInformationPage* b)
	{
		if (!AllCombosSelected(b))
		{
			return 1;
		}
		// Only after AllCombosSelected passes does the base class apply the page.
		return OnApply((CPropertyPage*)b);
	}

	internal static unsafe int InsertString(CComboBox* b, int nIndex, char* lpszString)
	{
		// Message 330 (CB_INSERTSTRING) inserts at nIndex without sorting; -1 appends to the end.
		return SendMessageW(*(int*)((nint)b + 32L), 330u, (uint)nIndex, lpszString);
	}

	internal static unsafe int CompareElements(ATL.CStringT* pElement1, char** pElement2)
	{
		if (pElement1 == null || pElement2 == null)
		{
			AfxThrowInvalidArgException();
		}
		// pElement2 points to a string pointer, which is dereferenced once before Compare.
		return (Compare(pElement1, *pElement2) == 0) ? 1 : 0;
	}

	internal static unsafe void delete(void* p, void* place)
	{
	}

	internal static unsafe CRuntimeClass* GetConnectionBaseClass()
	{
		return GetBCGPDialogClass();
	}

	internal static unsafe void DoDataExchange(CConnection* b, CDataExchange* pDX)
	{
		// The three strings sit 4 bytes apart at 484, 488 and 492. The same IDs are then bound as
		// control wrappers further up the object, starting at 496.
		DDX_Text(pDX, 1004u, (ATL.CStringT*)((nint)b + 484L));
		DDX_Text(pDX, 1131u, (ATL.CStringT*)((nint)b + 488L));
		DDX_Text(pDX, 1130u, (ATL.CStringT*)((nint)b + 492L));
		DDX_Control(pDX, 1130u, (CWnd*)((nint)b + 496L));
		DDX_Control(pDX, 1131u, (CWnd*)((nint)b + 1664L));
		DDX_Control(pDX, 1004u, (CWnd*)((nint)b + 2832L));
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CConnection* b)
	{
		return GetConnectionMessageMap();
	}

	internal static unsafe void RemoveAll(fe* b)
	{
		fe.CNode* p = (fe.CNode*)*(uint*)((nint)b + 4L);
		if (p != null)
		{
			do
			{
				p = (fe.CNode*)*(uint*)p;
			}
			while (p != null);
		}
		*(int*)((nint)b + 12L) = 0;
		*(int*)((nint)b + 16L) = 0;
		*(int*)((nint)b + 8L) = 0;
		*(int*)((nint)b + 4L) = 0;
		// The list nodes live in the blocks chained from offset 20, so this one FreeDataChain call
		// releases them all.
		FreeDataChain(*(int*)((nint)b + 20L));
		*(int*)((nint)b + 20L) = 0;
	}

	internal static unsafe void SerializeElements(CArchive* ar, _NET_DISPLAY_USER* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(uint*)((nint)ar + 24L) & 1u) == 0)
		{
			uint remaining = (uint)nCount;
			if (nCount > 0)
			{
				do
				{
					// Each element is 24 bytes. 89478485 × 24 = 2147483640, the largest multiple
					// of 24 that fits in an int, which caps each Write and Read call.
					uint chunk = (remaining >= 89478485) ? 89478485u : remaining;
					uint size = chunk * 24;
					Write(ar, pElements, size);
					remaining -= chunk;
					pElements = (_NET_DISPLAY_USER*)((int)size + (nint)pElements);
				}
				while (remaining > 0);
			}
			return;
		}
		uint remainingToRead = (uint)nCount;
		if (nCount <= 0)
		{
			return;
		}
		while (true)
		{
			uint chunkToRead = (remainingToRead >= 89478485) ? 89478485u : remainingToRead;
			uint sizeToRead = chunkToRead * 24;
			// As in the pointer overload, a short read leaves the loop and ends in the archive
			// exception with cause 3.
			if (Read(ar, pElements, sizeToRead) != sizeToRead)
			{
				break;
			}
			remainingToRead -= chunkToRead;
			pElements = (_NET_DISPLAY_USER*)((int)sizeToRead + (nint)pElements);
			if (remainingToRead > 0)
			{
				continue;
			}
			return;
		}
		AfxThrowArchiveException(3, null);
	}

	internal static unsafe CRuntimeClass* GetSysazoMessageBoxBaseClass()
	{
		return GetBCGPDialogClass();
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CSysazoMessageBox* b)
	{
		return GetSysazoMessageBoxMessageMap();
	}

	internal static unsafe void OnNcPaint(CSysazoMessageBox* b)
	{
		// Index -16 is GWL_STYLE. The value read is written back before Default passes the message
		// on for normal frame painting.
		int style = GetWindowLongW(*(HWND__**)((long)b + 32L), -16);
		SetWindowLongW(*(HWND__**)((long)b + 32L), -16, style);
		Default((CWnd*)b);
	}

	internal static unsafe CWnd** ElementAt(WndArray* b, int nIndex)
	{
		// The same bounds rule as ElementAt(CStringArray): the index must be between 0 and the
		// count at offset 8, minus 1.
		if (nIndex < 0 || nIndex >= *(int*)((nint)b + 8L))
		{
			AfxThrowInvalidArgException();
			return null;
		}
		// Each slot is a 4-byte window pointer, so index 2 resolves to data + 8.
		return (CWnd**)((long)nIndex * 4L + *(uint*)((nint)b + 4L));
	}

	internal static unsafe int SetForegroundWindow(CWnd* b)
	{
		// Forwards the wrapper's handle at offset 32 to the Win32 function of the same name.
		return SetForegroundWindow(*(HWND__**)((long)b + 32L));
	}

	/// <summary>
	/// Grows each side outward by the matching field of lpRect: {10,10,50,50} with {2,3,4,5}
	/// becomes {8,7,54,55}. DeflateRect undoes this.
	/// </summary>
	internal static unsafe void InflateRect(CRect* b, tagRECT* lpRect)
	{
		*(int*)b = *(int*)b - *(int*)lpRect;
		*(int*)((nint)b + 4L) = *(int*)((nint)b + 4L) - *(int*)((nint)lpRect + 4L);
		*(int*)((nint)b + 8L) = *(int*)((nint)b + 8L) + *(int*)((nint)lpRect + 8L);
		*(int*)((nint)b + 12L) = *(int*)((nint)b + 12L) + *(int*)((nint)lpRect + 12L);
	}

	internal static unsafe int Height(CRect* b)
	{
		// bottom - top; for example, {8,7,54,55} gives 48.
		return *(int*)((nint)b + 12L) - *(int*)((nint)b + 4L);
	}

	/// <summary>
	/// Shrinks the rect by each side of lpRect, the reverse of InflateRect. For example, {8,7,54,55}
	/// with {2,3,4,5} becomes {10,10,50,50}.
	/// </summary>
	internal static unsafe void DeflateRect(CRect* b, tagRECT* lpRect)
	{
		*(int*)b = *(int*)b + *(int*)lpRect;
		*(int*)((nint)b + 4L) = *(int*)((nint)b + 4L) + *(int*)((nint)lpRect + 4L);
		*(int*)((nint)b + 8L) = *(int*)((nint)b + 8L) - *(int*)((nint)lpRect + 8L);
		*(int*)((nint)b + 12L) = *(int*)((nint)b + 12L) - *(int*)((nint)lpRect + 12L);
	}
}
