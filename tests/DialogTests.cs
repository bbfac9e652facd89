/*
 * Tests for dialog pages and message routing. Each test creates a page with Host.Create, runs
 * DoDataExchange so member control objects get bound to dialog items, then sends messages through
 * the page's message map or calls its handlers directly. It then checks the fake window table in
 * Module1.Windows. The tests share static state, namely the Windows table, the Host.Sheet handle
 * and the BaseApplyCalls count, so they rely on running one at a time.
 */
using System.Linq;
using Xunit;

public unsafe class DialogTests
{
	/// <summary>
	/// The order of these ids is the order of the characters in the strings that Host.Enabled
	/// returns, so position 4 is 1014 and position 5 is 1015.
	/// </summary>
	private static readonly uint[] ArchiveDependents = { 1011, 1012, 1013, 1014, 1015, 1016, 1018, 1025, 1027, 1028, 1029, 1030, 1031, 1032 };

	[Fact]
	public void ArchiveSettingsPageEnablesItsControlsWithBox1024()
	{
		CArchiveInfoPage* page = Host.Create<CArchiveInfoPage>(CArchiveInfoPage.IDD);
		CDataExchange dx = Host.Exchange(page, false);
		Module1.DoDataExchange(page, &dx);
		// Host.Handle adds 32 to the offset, so this checks that items 1018, 1031 and 1027 are
		// bound to the member objects at offsets 496, 2392 and 3776.
		Assert.Equal(new[] { Host.ItemHandle(page, 1018), Host.ItemHandle(page, 1031), Host.ItemHandle(page, 1027) }, new[] { Host.Handle(page, 496), Host.Handle(page, 2392), Host.Handle(page, 3776) });
		AFX_MSGMAP* map = Module1.GetMessageMap(page);
		Assert.Equal(1, Host.Command(map, page, 1024));
		// Box 1024 starts unchecked, so handling command 1024 disables every dependent control.
		Assert.Equal("00000000000000", Host.Enabled(page, ArchiveDependents));
		Host.Item(page, 1024).Check = 1;
		Host.Command(map, page, 1024);
		// With 1024 checked, everything is enabled except positions 4 and 5 (ids 1014 and 1015),
		// which also need box 1013.
		Assert.Equal("11100111111111", Host.Enabled(page, ArchiveDependents));
		Host.Item(page, 1013).Check = 1;
		Host.Command(map, page, 1024);
		Assert.Equal("11111111111111", Host.Enabled(page, ArchiveDependents));
		Host.Command(map, page, 1012);
		// Command 1012 disables 1014 and 1015 again even though 1013 is still checked, and command
		// 1013 enables them again.
		Assert.Equal("11100111111111", Host.Enabled(page, ArchiveDependents));
		Host.Command(map, page, 1013);
		Assert.Equal("11111111111111", Host.Enabled(page, ArchiveDependents));
		Host.Item(page, 1024).Check = 0;
		// The message map has no handler for 1011, so it returns 0 and leaves the enabled states
		// as they were, even though 1024 is now unchecked.
		Assert.Equal(0, Host.Command(map, page, 1011));
		Assert.Equal("11111111111111", Host.Enabled(page, ArchiveDependents));
	}

	[Fact]
	public void MonthlyScheduleTicksAndClearsAllDays()
	{
		CArchiveScheduleMonthly* page = Host.Create<CArchiveScheduleMonthly>(CArchiveScheduleMonthly.IDD);
		CDataExchange dx = Host.Exchange(page, false);
		Module1.DoDataExchange(page, &dx);
		Assert.Equal(new[] { Host.ItemHandle(page, 1048), Host.ItemHandle(page, 1061) }, new[] { Host.Handle(page, 496), Host.Handle(page, 1840) });
		// The day boxes are the template's items minus the two bound controls and the two buttons;
		// the later assertions expect 31 of them.
		uint[] days = Module1.Templates[CArchiveScheduleMonthly.IDD].Except(new uint[] { 1048, 1050, 1051, 1061 }).ToArray();
		// Setting check state 2 on the two bound controls lets the last assertion show that
		// ticking and clearing all days leaves them alone.
		Host.Item(page, 1048).Check = Host.Item(page, 1061).Check = 2;
		AFX_MSGMAP* map = Module1.GetMessageMap(page);
		Assert.Equal(1, Host.Command(map, page, 1050));
		Assert.Equal(new string('1', 31), Host.Checks(page, days));
		Assert.Equal(1, Host.Command(map, page, 1051));
		Assert.Equal(new string('0', 31), Host.Checks(page, days));
		Assert.Equal("22", Host.Checks(page, 1048, 1061));
	}

	[Fact]
	public void WeeklyScheduleBindsItsTwoControls()
	{
		CArchiveScheduleWeekly* page = Host.Create<CArchiveScheduleWeekly>(CArchiveScheduleWeekly.IDD);
		CDataExchange dx = Host.Exchange(page, false);
		Module1.DoDataExchange(page, &dx);
		Assert.Equal(new[] { Host.ItemHandle(page, 1048), Host.ItemHandle(page, 1049) }, new[] { Host.Handle(page, 488), Host.Handle(page, 1832) });
		// The weekly page has no command handler for 1048, so OnCmdMsg returns 0.
		Assert.Equal(0, Host.Command(Module1.GetMessageMap(page), page, 1048));
	}

	[Fact]
	public void AuthenticationPageExchangesItsCheckAndResetsTheClickedList()
	{
		CAuthenticationInformationPage* page = Host.Create<CAuthenticationInformationPage>(CAuthenticationInformationPage.IDD);
		Host.Item(page, 1053).Check = 1;
		CDataExchange dx = Host.Exchange(page, true);
		Module1.DoDataExchange(page, &dx);
		// Saving copies the check state of item 1053 into the int at offset 20480.
		Assert.Equal(1, *(int*)((nint)page + 20480));
		// Pairs of dialog item id and member offset; each item must be bound to the member at that
		// offset.
		uint[] bound = { 1007, 496, 1040, 612, 1041, 728, 1042, 844, 1003, 960, 1037, 2128, 1038, 3296, 1039, 4464, 1005, 5632, 1002, 7584, 1074, 8764, 1026, 8880, 1027, 10820, 1031, 12728, 1083, 14740, 1084, 15088, 1006, 15408, 1126, 17360, 1053, 18528, 1029, 20484, 1128, 20600, 1079, 22496 };
		for (int i = 0; i < bound.Length; i += 2)
		{
			Assert.Equal(Host.ItemHandle(page, bound[i]), Host.Handle(page, bound[i + 1]));
		}
		*(int*)((nint)page + 20480) = 0;
		dx = Host.Exchange(page, false);
		Module1.DoDataExchange(page, &dx);
		Assert.Equal(0, Host.Item(page, 1053).Check);
		AFX_MSGMAP* map = Module1.GetMessageMap(page);
		foreach (uint code in new[] { unchecked((uint)-2), unchecked((uint)-3) })
		{
			foreach (uint list in new uint[] { 1083, 1084 })
			{
				// Both lists start with selection mark 5 and the sheet's changed list starts
				// empty, so each pass checks a single notification on its own.
				Host.Item(page, 1083).SelectionMark = Host.Item(page, 1084).SelectionMark = 5;
				Module1.Windows[Host.Sheet].ChangedPages.Clear();
				Assert.Equal(1, Module1.OnCmdMsg(map, page, 78u, code, list, null));
				Assert.Contains(Host.Handle(page, 0), Module1.Windows[Host.Sheet].ChangedPages);
				Assert.Equal(-1, Host.Item(page, list).SelectionMark);
				// 2167 minus one list id gives the other list (1083 and 1084), whose selection
				// mark must stay at 5.
				Assert.Equal(5, Host.Item(page, 2167 - list).SelectionMark);
			}
		}
	}

	[Fact]
	public void ColumnMappingPageEmptiesItsCombosAndAppliesOnlyWhenAllAreSet()
	{
		CColumnNameMappingInformationPage* page = Host.Create<CColumnNameMappingInformationPage>(CColumnNameMappingInformationPage.IDD);
		CDataExchange dx = Host.Exchange(page, false);
		Module1.DoDataExchange(page, &dx);
		// The eight combo members lie 1344 bytes apart, starting at offset 520.
		Window[] combos = Enumerable.Range(0, 8).Select(k => Module1.Windows[Host.Handle(page, 520 + k * 1344)]).ToArray();
		foreach (Window combo in combos)
		{
			combo.Items.Add("Name");
			combo.Enabled = false;
		}
		Assert.Equal(1, Module1.OnInitDialog(page));
		Assert.All(combos, combo => Assert.True(combo.Items.Count == 0 && combo.Enabled));
		combos[3].Items.Add("Name");
		Assert.Equal(1, Host.Command(Module1.GetMessageMap(page), page, 1026));
		Assert.Empty(combos[3].Items);
		// Command 1026 empties combo 3 without adding the page to the sheet's changed pages.
		Assert.Empty(Module1.Windows[Host.Sheet].ChangedPages);
		int calls = Module1.BaseApplyCalls;
		foreach (Window combo in combos.Skip(1))
		{
			combo.Items.Add("Name");
			combo.Selection = 0;
		}
		// Combo 0 has no selection yet, so OnApply returns 1 without calling the base apply.
		Assert.Equal(1, Module1.OnApply(page));
		Assert.Equal(calls, Module1.BaseApplyCalls);
		combos[0].Items.Add("Name");
		combos[0].Selection = 0;
		Assert.Equal(1, Module1.OnApply(page));
		// Once all eight combos have a selection, the base apply runs exactly once.
		Assert.Equal(calls + 1, Module1.BaseApplyCalls);
	}

	[Fact]
	public void ConnectionDialogShowsAndSavesItsStrings()
	{
		CConnection* dialog = Host.Create<CConnection>(CConnection.IDD);
		Module1.SetManagedString((ATL.CStringT*)((nint)dialog + 484), "server");
		Module1.SetManagedString((ATL.CStringT*)((nint)dialog + 488), "database");
		Module1.SetManagedString((ATL.CStringT*)((nint)dialog + 492), "table");
		CDataExchange dx = Host.Exchange(dialog, false);
		Module1.DoDataExchange(dialog, &dx);
		// Loading shows the strings at offsets 484, 488 and 492 in items 1004, 1131 and 1130.
		Assert.Equal(new[] { "server", "database", "table" }, new[] { Host.Item(dialog, 1004).Text, Host.Item(dialog, 1131).Text, Host.Item(dialog, 1130).Text });
		Assert.Equal(new[] { Host.ItemHandle(dialog, 1130), Host.ItemHandle(dialog, 1131), Host.ItemHandle(dialog, 1004) }, new[] { Host.Handle(dialog, 496), Host.Handle(dialog, 1664), Host.Handle(dialog, 2832) });
		Host.Item(dialog, 1004).Text = "host";
		Host.Item(dialog, 1131).Text = "";
		dx = Host.Exchange(dialog, true);
		Module1.DoDataExchange(dialog, &dx);
		Assert.Equal("host", Module1.GetManagedString((ATL.CStringT*)((nint)dialog + 484)));
		// Saving an empty edit leaves the int at offset 488 at 0, while the other two strings take
		// the control text.
		Assert.Equal(0, *(int*)((nint)dialog + 488));
		Assert.Equal("table", Module1.GetManagedString((ATL.CStringT*)((nint)dialog + 492)));
	}

	[Fact]
	public void MessageBoxKeepsItsStyleWhenPainted()
	{
		CSysazoMessageBox* box = Host.Create<CSysazoMessageBox>(CSysazoMessageBox.IDD);
		Module1.Windows[Host.Handle(box, 0)].Style = 0x10C80000;
		// Message 133 is handled (1) and must leave the style bits the test set unchanged.
		Assert.Equal(1, Module1.OnCmdMsg(Module1.GetMessageMap(box), box, 133u, 0u, 0u, null));
		Assert.Equal(0x10C80000, Module1.Windows[Host.Handle(box, 0)].Style);
	}

	[Fact]
	public void DialogIsCreatedFromATemplateId()
	{
		CConnection* dialog = (CConnection*)Module1.Alloc(sizeof(CConnection));
		int windows = Module1.Windows.Count;
		// An unknown template id fails with 0 and creates no windows.
		Assert.Equal(0, Module1.Create((CDialog*)dialog, 999u, null));
		Assert.Equal(windows, Module1.Windows.Count);
		Assert.Equal(1, Module1.Create((CDialog*)dialog, (uint)CConnection.IDD, null));
		// The real template adds four windows to the table.
		Assert.Equal(windows + 4, Module1.Windows.Count);
		Assert.NotEqual(0, Host.ItemHandle(dialog, 1131));
	}

	[Fact]
	public void ComboDestructorsDestroyTheirWindows()
	{
		CColumnNameMappingInformationPage* page = Host.Create<CColumnNameMappingInformationPage>(CColumnNameMappingInformationPage.IDD);
		CDataExchange dx = Host.Exchange(page, false);
		Module1.DoDataExchange(page, &dx);
		int first = Host.Handle(page, 520);
		int second = Host.Handle(page, 1864);
		Module1.Destroy((CComboBox1*)((nint)page + 520));
		Module1.Destroy((CBCGPComboBoxEx*)((nint)page + 1864));
		// Each destroy clears the handle stored in its object and removes its window from
		// Module1.Windows.
		Assert.Equal(0, Host.Handle(page, 520) + Host.Handle(page, 1864));
		Assert.False(Module1.Windows.ContainsKey(first) || Module1.Windows.ContainsKey(second));
	}
}
