using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part: a sheet window, dialogs created in it with Create, their data exchanged and messages routed.</summary>
internal static unsafe class Host
{
	internal static int Sheet;

	internal static T* Create<T>(ushort idd) where T : unmanaged
	{
		CWnd* sheet = (CWnd*)Module1.Alloc(sizeof(CWnd));
		*(int*)((nint)sheet + 32) = Sheet = Module1.CreateWindow(0, 0);
		T* page = (T*)Module1.Alloc(sizeof(T));
		Assert.Equal(1, Module1.Create((CDialog*)page, idd, sheet));
		return page;
	}

	internal static CDataExchange Exchange(void* page, bool save)
	{
		return new CDataExchange { m_bSaveAndValidate = save ? 1 : 0, m_pDlgWnd = (CWnd*)page };
	}

	/// <summary>The window handle of the object at that offset.</summary>
	internal static int Handle(void* p, long offset)
	{
		return *(int*)((nint)p + offset + 32);
	}

	internal static int ItemHandle(void* page, uint id)
	{
		return Module1.GetDlgItem(Handle(page, 0), (int)id);
	}

	internal static Window Item(void* page, uint id)
	{
		return Module1.Windows[ItemHandle(page, id)];
	}

	internal static int Command(AFX_MSGMAP* map, void* page, uint id)
	{
		return Module1.OnCmdMsg(map, page, 273u, 0u, id, null);
	}

	/// <summary>One character per control: 1 enabled, 0 disabled.</summary>
	internal static string Enabled(void* page, params uint[] ids)
	{
		StringBuilder s = new StringBuilder();
		foreach (uint id in ids)
		{
			s.Append(Item(page, id).Enabled ? '1' : '0');
		}
		return s.ToString();
	}

	/// <summary>One digit per control: its check state.</summary>
	internal static string Checks(void* page, params uint[] ids)
	{
		StringBuilder s = new StringBuilder();
		foreach (uint id in ids)
		{
			s.Append(Item(page, id).Check);
		}
		return s.ToString();
	}
}
