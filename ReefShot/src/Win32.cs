/*
 * Wraps Windows calls that change the display gamma ramp and the screen resolution. SetGammaRamp
 * builds one 256-entry, 16-bit curve, applies it to all three colour channels, and sets it on the
 * device context of the whole screen. GetDisplayModes lists the 32-bit display modes as sorted,
 * unique sizes. SetDisplayMode switches to one of them and SetDefaultDisplayMode switches back.
 * The nested Gdi32 and User32 classes hold the native structs, enums and P/Invoke declarations
 * these calls use.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static class Win32
{
	public static bool SetGammaRamp( float gamma )
	{
		Gdi32.RAMP ramp = new Gdi32.RAMP();
		// Each array must hold exactly 256 entries to match the SizeConst used when marshaling.
		ramp.Red = new UInt16[256];
		ramp.Green = new UInt16[256];
		ramp.Blue = new UInt16[256];

		// The comparison is exact, so only a value of precisely 1.0 takes the identity branch.
		if( gamma != 1.0f )
		{
			gamma = Math.Max( gamma, 0.000001f ); // Prevent divison by zero
			float invGamma = 1.0f / gamma;

			UInt16 value;
			for( int i=0; i<256; i++ )
			{
				// With gamma 2, index 128 maps to (128/255)^0.5 ≈ 0.709 and then to 46431.
				float f = i / 255.0f;
				f = (float)Math.Pow( f, invGamma );
				// Rounding and clamping to 0..65535 before the cast keep float error from wrapping
				// around the 16-bit range.
				value = (UInt16)Math.Min( Math.Max(
					(int)Math.Round( f * 65535.0f ), 0 ), 65535 );
				ramp.Red[i] = value;
				ramp.Green[i] = value;
				ramp.Blue[i] = value;
			}
		}
		else
		{
			for( int i=0; i<256; i++ )
			{
				// The byte is copied into both halves of the 16-bit value, so 0 becomes 0, 128
				// becomes 32896 and 255 becomes 65535.
				UInt16 value = (UInt16)((i << 8) | (i & 0xFF));
				ramp.Red[i] = value;
				ramp.Green[i] = value;
				ramp.Blue[i] = value;
			}
		}

		// Passing IntPtr.Zero gets the DC of the entire screen, and the finally block releases it
		// even when SetDeviceGammaRamp throws.
		IntPtr hDC = User32.GetDC( IntPtr.Zero );
		try
		{
			return Gdi32.SetDeviceGammaRamp( hDC, ref ramp );
		}
		finally
		{
			User32.ReleaseDC( IntPtr.Zero, hDC );
		}
	}

	public static bool SetDefaultGammaRamp()
	{
		return SetGammaRamp( 1.0f );
	}

	public static Size[] GetDisplayModes()
	{
		List<int> modes = new List<int>();
		User32.DEVMODE mode = new User32.DEVMODE();
		// dmSize tells the API which DEVMODE size it is handed and must be set before the call.
		mode.dmSize = (short)Marshal.SizeOf( typeof( User32.DEVMODE ) );
		int modeNum = 0;
		int info;
		// modeNum counts up from 0 until the API returns false, meaning there are no more modes.
		while( User32.EnumDisplaySettings( null, modeNum++, ref mode ) )
		{
			if( mode.dmBitsPerPel == 32 )
			{
				// Putting width in the high 16 bits and height in the low 16 bits makes integer
				// order sort by width, then height; 1024x768 packs to 0x04000300.
				info = (mode.dmPelsWidth << 16) | mode.dmPelsHeight;
				int index = modes.BinarySearch( info );
				if( index < 0 )
				{
					// Inserting at ~index keeps the list sorted and drops duplicates, such as
					// modes that differ only in refresh rate.
					modes.Insert( ~index, info );
				}
			}
		}

		Size[] modeList = new Size[modes.Count];
		for( int i=0; i<modes.Count; i++ )
		{
			modeList[i] = new Size( modes[i] >> 16, modes[i] & 0xFFFF );
		}
		return modeList;
	}

	public static bool SetDisplayMode( Size size )
	{
		User32.DEVMODE mode = new User32.DEVMODE();
		mode.dmSize = (short)Marshal.SizeOf( typeof( User32.DEVMODE ) );
		mode.dmBitsPerPel = 32;
		mode.dmPelsWidth = size.Width;
		mode.dmPelsHeight = size.Height;
		// dmFields marks which members are valid, so the driver ignores every other field.
		mode.dmFields = User32.DM.BitsPerPixel | User32.DM.PelsWidth | User32.DM.PelsHeight;
		User32.DISP_CHANGE result = User32.ChangeDisplaySettings( ref mode,
			(int)User32.CDS.Fullscreen );
		return result == User32.DISP_CHANGE.Successful;
	}

	public static bool SetDefaultDisplayMode()
	{
		// A null DEVMODE with flags 0 returns the display to the mode stored in the registry.
		User32.DISP_CHANGE result = User32.ChangeDisplaySettings( IntPtr.Zero,
			(int)User32.CDS.Dynamic );
		return result == User32.DISP_CHANGE.Successful;
	}

	// Graphics Device Interface
	private static class Gdi32
	{
		/// <summary>
		/// The struct is marshaled as three inline arrays of 256 UInt16 values, 1536 bytes in all.
		/// </summary>
		public struct RAMP
		{
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 256 )]
			public UInt16[] Red;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 256 )]
			public UInt16[] Green;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 256 )]
			public UInt16[] Blue;
		}

		[DllImport("gdi32.dll", EntryPoint="SetDeviceGammaRamp")]
		public static extern bool SetDeviceGammaRamp( IntPtr hDC, ref RAMP lpRamp );
	}

	// Windows User Interface
	private static class User32
	{
		public const int ENUM_CURRENT_SETTINGS = -1;
		public const int ENUM_REGISTRY_SETTINGS = -2;

		public enum CDS
		{
			Dynamic				= 0x00000000,
			UpdateRegistry		= 0x00000001,
			Test				= 0x00000002,
			Fullscreen			= 0x00000004,
			Global				= 0x00000008,
			SetPrimary			= 0x00000010,
			NoReset				= 0x10000000,
			SetRect				= 0x20000000,
			Reset				= 0x40000000
		}

		public enum DISP_CHANGE
		{
			Successful			= 0,
			Restart				= 1,
			Failed				= -1,
			BadMode				= -2,
			NotUpdated			= -3,
			BadFlags			= -4,
			BadParam			= -5,
			BadDualView			= -6
		}

		[Flags]
		public enum DM
		{
			Orientation			= 0x00000001,
			PaperSize			= 0x00000002,
			PaperLength			= 0x00000004,
			PaperWidth			= 0x00000008,
			Scale				= 0x00000010,
			Position			= 0x00000020,
			NUP					= 0x00000040,
			DisplayOrientation	= 0x00000080,
			Copies				= 0x00000100,
			DefaultSource		= 0x00000200,
			PrintQuality		= 0x00000400,
			Color				= 0x00000800,
			Duplex				= 0x00001000,
			YResolution			= 0x00002000,
			TTOption			= 0x00004000,
			Collate				= 0x00008000,
			FormName			= 0x00010000,
			LogPixels			= 0x00020000,
			BitsPerPixel		= 0x00040000,
			PelsWidth			= 0x00080000,
			PelsHeight			= 0x00100000,
			DisplayFlags		= 0x00200000,
			DisplayFrequency	= 0x00400000,
			ICMMethod			= 0x00800000,
			ICMIntent			= 0x01000000,
			MediaType			= 0x02000000,
			DitherType			= 0x04000000,
			PanningWidth		= 0x08000000,
			PanningHeight		= 0x10000000,
			DisplayFixedOutput	= 0x20000000
		}

		public struct POINTL
		{
			public int x;
			public int y;
		}

		/// <summary>
		/// Explicit offsets reproduce the native union: the printer fields at 44 to 58 overlay
		/// dmPosition, dmDisplayOrientation and dmDisplayFixedOutput, and dmNup shares offset 116
		/// with dmDisplayFlags.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct DEVMODE
		{
			public const int CCHDEVICENAME = 32;
			public const int CCHFORMNAME = 32;

			[FieldOffset(0)]
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
			public string dmDeviceName;
			[FieldOffset(32)]
			public short  dmSpecVersion;
			[FieldOffset(34)]
			public short  dmDriverVersion;
			[FieldOffset(36)]
			public short  dmSize;
			[FieldOffset(38)]
			public short  dmDriverExtra;
			[FieldOffset(40)]
			public DM dmFields;

			[FieldOffset(44)]
			short dmOrientation;
			[FieldOffset(46)]
			short dmPaperSize;
			[FieldOffset(48)]
			short dmPaperLength;
			[FieldOffset(50)]
			short dmPaperWidth;
			[FieldOffset(52)]
			short dmScale;
			[FieldOffset(54)]
			short dmCopies;
			[FieldOffset(56)]
			short dmDefaultSource;
			[FieldOffset(58)]
			short dmPrintQuality;

			[FieldOffset(44)]
			public POINTL dmPosition;
			[FieldOffset(52)]
			public int dmDisplayOrientation;
			[FieldOffset(56)]
			public int dmDisplayFixedOutput;

			[FieldOffset(60)]
			public short  dmColor;
			[FieldOffset(62)]
			public short  dmDuplex;
			[FieldOffset(64)]
			public short  dmYResolution;
			[FieldOffset(66)]
			public short  dmTTOption;
			[FieldOffset(68)]
			public short  dmCollate;
			[FieldOffset(72)]
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=CCHFORMNAME)]
			public string dmFormName;
			[FieldOffset(102)]
			public short  dmLogPixels;
			[FieldOffset(104)]
			public int dmBitsPerPel;
			[FieldOffset(108)]
			public int dmPelsWidth;
			[FieldOffset(112)]
			public int dmPelsHeight;
			[FieldOffset(116)]
			public int dmDisplayFlags;
			[FieldOffset(120)]
			public int dmDisplayFrequency;
			[FieldOffset(116)]
			public int dmNup;
		}

		[DllImport("user32.dll", EntryPoint="EnumDisplaySettings")]
		public static extern bool EnumDisplaySettings( string deviceName,
			int modeNum, ref DEVMODE devMode );

		[DllImport("user32.dll", EntryPoint="ChangeDisplaySettings")]
		public static extern DISP_CHANGE ChangeDisplaySettings( ref DEVMODE devMode,
			int flags );

		/// <summary>
		/// This overload uses the same entry point but passes a pointer instead of a struct, so
		/// callers can pass a null DEVMODE.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="ChangeDisplaySettings")]
		public static extern DISP_CHANGE ChangeDisplaySettings( IntPtr devMode,
			int flags );

		[DllImport("user32.dll", EntryPoint="GetDC")]
		public static extern IntPtr GetDC( IntPtr hWnd );

		[DllImport("user32.dll", EntryPoint="ReleaseDC")]
		public static extern int ReleaseDC( IntPtr hWnd, IntPtr hDC );
	}
}
