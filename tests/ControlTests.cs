/*
 * Checks the module's rectangle arithmetic on stack memory and its control wrappers against the
 * stub window table. It covers combo list calls, selection, font, enable state and foreground on a
 * column mapping page, and the replace flag of CopyFile on two temporary files.
 */
using System.IO;
using Xunit;

public unsafe class ControlTests
{
	[Fact]
	public void RectangleInflatesDeflatesAndMeasures()
	{
		int* rect = stackalloc int[4];
		int* sides = stackalloc int[4];
		Assert.Equal((nint)rect, (nint)Module1.SetRect((CRect*)rect, 10, 10, 50, 50));
		Module1.SetRect((CRect*)sides, 2, 3, 4, 5);
		Module1.InflateRect((CRect*)rect, (tagRECT*)sides);
		// Inflating (10, 10, 50, 50) by sides (2, 3, 4, 5) gives (10-2, 10-3, 50+4, 50+5) = (8, 7,
		// 54, 55), so the width is 46 and the height 48; deflating by the same sides restores the
		// original.
		Assert.Equal(new[] { 8, 7, 54, 55 }, new[] { rect[0], rect[1], rect[2], rect[3] });
		Assert.Equal(new[] { 46, 48 }, new[] { Module1.Width((CRect*)rect), Module1.Height((CRect*)rect) });
		Module1.DeflateRect((CRect*)rect, (tagRECT*)sides);
		Assert.Equal(new[] { 10, 10, 50, 50 }, new[] { rect[0], rect[1], rect[2], rect[3] });
	}

	[Fact]
	public void ControlCallsChangeTheControlsAsWindowsKeepsThem()
	{
		CColumnNameMappingInformationPage* page = Host.Create<CColumnNameMappingInformationPage>(CColumnNameMappingInformationPage.IDD);
		CDataExchange dx = Host.Exchange(page, false);
		Module1.DoDataExchange(page, &dx);
		Module1.SetCheck((CButton*)((nint)page + 11436), 1);
		Assert.Equal(1, Host.Item(page, 1026).Check);
		// The combo at offset 520 is the one bound to control 1091, as the Items assertion below
		// shows.
		CComboBox* combo = (CComboBox*)((nint)page + 520);
		Window window = Host.Item(page, 1091);
		fixed (char* beta = "Beta", alpha = "alpha", zulu = "Zulu", prefix = "AL", none = "x")
		{
			Assert.Equal(0, Module1.AddString(combo, beta));
			Assert.Equal(0, Module1.InsertString(combo, 0, alpha));
			Assert.Equal(2, Module1.InsertString(combo, -1, zulu));
			Assert.Equal(new[] { "alpha", "Beta", "Zulu" }, window.Items);
			Assert.Equal(0, Module1.FindString(combo, -1, prefix));
			// Starting after item 0, the search runs 1, 2 and then wraps to 0, where alpha matches
			// AL when case is ignored.
			Assert.Equal(0, Module1.FindString(combo, 0, prefix));
			Assert.Equal(-1, Module1.FindString(combo, -1, none));
		}
		Assert.Equal(1, Module1.SetCurSel(combo, 1));
		Assert.Equal(1, Module1.GetCurSel(combo));
		Assert.Equal(-1, Module1.SetCurSel(combo, -1));
		Assert.Equal(-1, Module1.GetCurSel(combo));
		CFont* font = (CFont*)Module1.Alloc(sizeof(CFont));
		*(int*)((nint)font + 4) = 77;
		// The font handle at offset 4 of the CFont, 77, is what reaches the window's Font; a null
		// font gives 0.
		Module1.SetFont((CWnd*)combo, font, 1);
		Assert.Equal(77, window.Font);
		Module1.SetFont((CWnd*)combo, null, 0);
		Assert.Equal(0, window.Font);
		Module1.Disable((CWnd*)combo);
		Assert.False(window.Enabled);
		Module1.Enable((CWnd*)combo);
		Assert.True(window.Enabled);
		Assert.Equal(1, Module1.SetForegroundWindow((CWnd*)combo));
		Assert.Equal(Host.Handle(combo, 0), Module1.Foreground);
	}

	[Fact]
	public void CopyFileCopiesUnlessTheDestinationMustNotBeReplaced()
	{
		string source = Path.GetTempFileName();
		string target = Path.GetTempFileName();
		File.WriteAllText(source, "archive");
		File.WriteAllText(target, "kept");
		fixed (char* from = source, to = target)
		{
			// Both temporary files exist, so with bFailIfExists 1 the copy fails and the target
			// keeps its text.
			Assert.Equal(0, Module1.CopyFile(from, to, 1));
			Assert.Equal("kept", File.ReadAllText(target));
			Assert.Equal(1, Module1.CopyFile(from, to, 0));
		}
		Assert.Equal("archive", File.ReadAllText(target));
		File.Delete(source);
		File.Delete(target);
	}
}
