/*
 * Supplies the dialog side of the module's pages. Templates lists the control ids for which Create
 * makes one child window each. Each Get...MessageMap getter builds its page's handler table on its
 * first call and caches it in a static pointer. OnCmdMsg walks such a table, matches message, code
 * and id exactly, and calls the function pointer of the first entry that fits. A table built with
 * no entries holds only its terminator, so nothing is routed through it. The combo helpers reach
 * the eight mapping combos at fixed offsets inside the page.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>The control ids of each dialog template, by the template id.</summary>
	internal static readonly Dictionary<ushort, uint[]> Templates = new Dictionary<ushort, uint[]>
	{
		{ CArchiveInfoPage.IDD, new uint[] { 1011, 1012, 1013, 1014, 1015, 1016, 1018, 1024, 1025, 1027, 1028, 1029, 1030, 1031, 1032 } },
		{ CArchiveScheduleMonthly.IDD, new uint[] { 1048, 1050, 1051, 1053, 1054, 1055, 1056, 1057, 1058, 1059, 1060, 1061, 1063, 1064, 1065, 1066, 1067, 1068, 1069, 1070, 1071, 1085, 1086, 1087, 1088, 1089, 1090, 1091, 1092, 1093, 1094, 1095, 1096, 1097, 1098 } },
		{ CArchiveScheduleWeekly.IDD, new uint[] { 1048, 1049 } },
		{ CAuthenticationInformationPage.IDD, new uint[] { 1002, 1003, 1005, 1006, 1007, 1026, 1027, 1029, 1031, 1037, 1038, 1039, 1040, 1041, 1042, 1053, 1074, 1079, 1083, 1084, 1126, 1128 } },
		{ CColumnNameMappingInformationPage.IDD, new uint[] { 1012, 1013, 1014, 1015, 1016, 1019, 1020, 1026, 1091, 1128 } },
		{ CConnection.IDD, new uint[] { 1004, 1130, 1131 } },
		{ CSysazoMessageBox.IDD, new uint[0] }
	};

	/// <summary>
	/// Each map pointer stays null until its getter first runs; after that the getter returns the
	/// same native block every time, and nothing frees it.
	/// </summary>
	private static unsafe AFX_MSGMAP* s_archiveInfoPageMessageMap;

	private static unsafe AFX_MSGMAP* s_archiveScheduleMonthlyMessageMap;

	private static unsafe AFX_MSGMAP* s_archiveScheduleWeeklyMessageMap;

	private static unsafe AFX_MSGMAP* s_authenticationInformationPageMessageMap;

	private static unsafe AFX_MSGMAP* s_columnNameMappingInformationPageMessageMap;

	private static unsafe AFX_MSGMAP* s_connectionMessageMap;

	private static unsafe AFX_MSGMAP* s_sysazoMessageBoxMessageMap;

	/// <summary>
	/// pfn is stored as an untyped pointer, so OnCmdMsg must cast it back to the same signature the
	/// entry was built with.
	/// </summary>
	private static unsafe AFX_MSGMAP_ENTRY Entry(uint nMessage, uint nCode, uint nID, void* pfn)
	{
		AFX_MSGMAP_ENTRY e;
		e.nMessage = nMessage;
		e.nCode = nCode;
		e.nID = nID;
		e.pfn = pfn;
		return e;
	}

	/// <summary>A map of the entries, ended by one whose pfn is null.</summary>
	private static unsafe AFX_MSGMAP* Map(params AFX_MSGMAP_ENTRY[] entries)
	{
		AFX_MSGMAP* map = (AFX_MSGMAP*)NativeMemory.AllocZeroed((nuint)sizeof(AFX_MSGMAP));
		// The table gets one slot more than the entries. AllocZeroed leaves that last slot all
		// zero, and its null pfn is what stops the OnCmdMsg loop. With no entries, as for the
		// weekly schedule and the connection, the table holds only that terminator.
		map->lpEntries = (AFX_MSGMAP_ENTRY*)NativeMemory.AllocZeroed((nuint)(entries.Length + 1), (nuint)sizeof(AFX_MSGMAP_ENTRY));
		entries.AsSpan().CopyTo(new Span<AFX_MSGMAP_ENTRY>(map->lpEntries, entries.Length));
		return map;
	}

	internal static unsafe AFX_MSGMAP* GetArchiveInfoPageMessageMap()
	{
		if (s_archiveInfoPageMessageMap == null)
		{
			// These entries match only on code 0 and the exact id, so a caller must pass nCode 0
			// and id 1024, 1012 or 1013 to reach them.
			s_archiveInfoPageMessageMap = Map(Entry(273u, 0u, 1024u, (delegate*<CArchiveInfoPage*, void>)&OnBnClicked1024), Entry(273u, 0u, 1012u, (delegate*<CArchiveInfoPage*, void>)&OnBnClicked1012), Entry(273u, 0u, 1013u, (delegate*<CArchiveInfoPage*, void>)&OnBnClicked1013));
		}
		return s_archiveInfoPageMessageMap;
	}

	internal static unsafe AFX_MSGMAP* GetArchiveScheduleMonthlyMessageMap()
	{
		if (s_archiveScheduleMonthlyMessageMap == null)
		{
			s_archiveScheduleMonthlyMessageMap = Map(Entry(273u, 0u, 1050u, (delegate*<CArchiveScheduleMonthly*, void>)&OnSelectAllDays), Entry(273u, 0u, 1051u, (delegate*<CArchiveScheduleMonthly*, void>)&OnClearAllDays));
		}
		return s_archiveScheduleMonthlyMessageMap;
	}

	internal static unsafe AFX_MSGMAP* GetArchiveScheduleWeeklyMessageMap()
	{
		if (s_archiveScheduleWeeklyMessageMap == null)
		{
			s_archiveScheduleWeeklyMessageMap = Map();
		}
		return s_archiveScheduleWeeklyMessageMap;
	}

	internal static unsafe AFX_MSGMAP* GetAuthenticationInformationPageMessageMap()
	{
		if (s_authenticationInformationPageMessageMap == null)
		{
			// All four entries use message 78, so OnCmdMsg calls them in the three-argument form.
			// Ids 1083 and 1084 each appear under two codes, so the code decides which handler
			// runs.
			s_authenticationInformationPageMessageMap = Map(Entry(78u, unchecked((uint)-2), 1083u, (delegate*<CAuthenticationInformationPage*, tagNMHDR*, int*, void>)&OnNMClick1083), Entry(78u, unchecked((uint)-2), 1084u, (delegate*<CAuthenticationInformationPage*, tagNMHDR*, int*, void>)&OnNMClick1084), Entry(78u, unchecked((uint)-3), 1083u, (delegate*<CAuthenticationInformationPage*, tagNMHDR*, int*, void>)&OnNMDblclk1083), Entry(78u, unchecked((uint)-3), 1084u, (delegate*<CAuthenticationInformationPage*, tagNMHDR*, int*, void>)&OnNMDblclk1084));
		}
		return s_authenticationInformationPageMessageMap;
	}

	internal static unsafe AFX_MSGMAP* GetColumnNameMappingInformationPageMessageMap()
	{
		if (s_columnNameMappingInformationPageMessageMap == null)
		{
			s_columnNameMappingInformationPageMessageMap = Map(Entry(273u, 0u, 1026u, (delegate*<CColumnNameMappingInformationPage*, void>)&OnResetCombos));
		}
		return s_columnNameMappingInformationPageMessageMap;
	}

	internal static unsafe AFX_MSGMAP* GetConnectionMessageMap()
	{
		if (s_connectionMessageMap == null)
		{
			s_connectionMessageMap = Map();
		}
		return s_connectionMessageMap;
	}

	internal static unsafe AFX_MSGMAP* GetSysazoMessageBoxMessageMap()
	{
		if (s_sysazoMessageBoxMessageMap == null)
		{
			// The id here is 0, so a caller must pass id 0 for this entry to match.
			s_sysazoMessageBoxMessageMap = Map(Entry(133u, 0u, 0u, (delegate*<CSysazoMessageBox*, void>)&OnNcPaint));
		}
		return s_sysazoMessageBoxMessageMap;
	}

	/// <summary>Readies the eight mapping combos: emptied and enabled.</summary>
	internal static unsafe void ResetCombos(CColumnNameMappingInformationPage* b)
	{
		OnResetCombos(b);
	}

	/// <summary>True only when each of the eight mapping combos has a selection.</summary>
	internal static unsafe bool AllCombosSelected(CColumnNameMappingInformationPage* b)
	{
		// The combos lie 1344 bytes apart from offset 520: k = 0 is at 520 and k = 7 at 520 + 7 *
		// 1344 = 9928. The first combo with no selection ends the check with false.
		for (int k = 0; k < 8; k++)
		{
			if (GetCurSel((CComboBox*)((nint)b + 520L + k * 1344L)) == -1)
			{
				return false;
			}
		}
		return true;
	}
}
