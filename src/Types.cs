/*
 * Declares the module's classes as opaque blocks whose only content is their byte size, so sizeof
 * and Alloc reserve the right room and the code reaches fields through fixed offsets. Each IDD is
 * the key under which Templates and Create look up a dialog's controls.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 5160)]
internal struct CArchiveInfoPage
{
	internal const ushort IDD = 201;
}

[StructLayout(LayoutKind.Sequential, Size = 3184)]
internal struct CArchiveScheduleMonthly
{
	internal const ushort IDD = 202;
}

[StructLayout(LayoutKind.Sequential, Size = 3176)]
internal struct CArchiveScheduleWeekly
{
	internal const ushort IDD = 203;
}

[StructLayout(LayoutKind.Sequential, Size = 24392)]
internal struct CAuthenticationInformationPage
{
	internal const ushort IDD = 204;
}

[StructLayout(LayoutKind.Sequential, Size = 15228)]
internal struct CColumnNameMappingInformationPage
{
	internal const ushort IDD = 205;
}

[StructLayout(LayoutKind.Sequential, Size = 4000)]
internal struct CConnection
{
	internal const ushort IDD = 206;
}

[StructLayout(LayoutKind.Sequential, Size = 484)]
internal struct CSysazoMessageBox
{
	internal const ushort IDD = 207;
}

/// <summary>
/// Its 1344 bytes match the stride at which AllCombosSelected steps from one mapping combo to the
/// next.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1344)]
internal struct CComboBox1
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct ST_COMP_INFO
{
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct HwndList
{
	/// <summary>
	/// Twelve bytes, the three words CollectionTests writes into each node: a link at 0, a link at
	/// 4 and the data at 8.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct CNode
	{
	}
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct StringList
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct CNode
	{
	}
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct bm
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct CNode
	{
	}
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct fe
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct CNode
	{
	}
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct WndArray
{
}
