using System;

/// <summary>
/// The host's part for the archive settings page: a sheet window, the page created in it and bound,
/// then box 1024 ticked and unticked, each time with its click routed to the page.
/// </summary>
internal static unsafe class Program
{
	private static readonly uint[] Dependents = { 1011, 1012, 1013, 1014, 1015, 1016, 1018, 1025, 1027, 1028, 1029, 1030, 1031, 1032 };

	private static void Main()
	{
		CWnd* sheet = (CWnd*)Module1.Alloc(sizeof(CWnd));
		*(int*)((nint)sheet + 32L) = Module1.CreateWindow(0, 0u);
		CArchiveInfoPage* page = (CArchiveInfoPage*)Module1.Alloc(sizeof(CArchiveInfoPage));
		Module1.Create((CDialog*)page, CArchiveInfoPage.IDD, sheet);
		CDataExchange dx = new CDataExchange { m_bSaveAndValidate = 0, m_pDlgWnd = (CWnd*)page };
		Module1.DoDataExchange(page, &dx);
		int hDlg = *(int*)((nint)page + 32L);
		foreach (uint check in new uint[] { 1, 0 })
		{
			Module1.SendMessageW(Module1.GetDlgItem(hDlg, 1024), 241u, check, 0);
			Module1.OnCmdMsg(Module1.GetMessageMap(page), page, 273u, 0u, 1024u, null);
			Console.Write((check != 0) ? "box 1024 ticked, enabled:" : "box 1024 unticked, enabled:");
			foreach (uint id in Dependents)
			{
				if (Module1.Windows[Module1.GetDlgItem(hDlg, (int)id)].Enabled)
				{
					Console.Write(" " + id);
				}
			}
			Console.WriteLine();
		}
	}
}
