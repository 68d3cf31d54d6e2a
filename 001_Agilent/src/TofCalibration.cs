using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The native calibration object: an int status at 0, two settings (doubles at 8 and 16) and two
/// ints at 24 and 28. The Module1 functions below read and write it by those offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct TofCalibration
{
}

internal partial class Module1
{
	[DllImport("libc", EntryPoint="malloc", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint p0);

	[DllImport("libc", EntryPoint="free", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Releases what the calibration holds and leaves the ints at 24 and 28 as the constructor
	/// leaves them.
	/// </summary>
	internal unsafe static void Release(TofCalibration* self)
	{
		*(int*)((byte*)self + 24) = 0;
		*(int*)((byte*)self + 28) = 0;
	}

	/// <summary>
	/// Copies rhs's status, both settings and the ints at 24 and 28 into self.
	/// </summary>
	internal unsafe static void Copy(TofCalibration* self, TofCalibration* rhs)
	{
		*(int*)self = *(int*)rhs;
		*(double*)((byte*)self + 8) = *(double*)((byte*)rhs + 8);
		*(double*)((byte*)self + 16) = *(double*)((byte*)rhs + 16);
		*(int*)((byte*)self + 24) = *(int*)((byte*)rhs + 24);
		*(int*)((byte*)self + 28) = *(int*)((byte*)rhs + 28);
	}

	/// <summary>
	/// Both constructors set the same defaults, 330.0 and 500.0. enableLogging is not stored.
	/// </summary>
	internal unsafe static TofCalibration* Construct(TofCalibration* self)
	{
		*(int*)((byte*)self + 24) = 0;
		*(int*)((byte*)self + 28) = 0;
		*(int*)self = 0;
		*(double*)((byte*)self + 8) = 330.0;
		*(double*)((byte*)self + 16) = 500.0;
		return self;
	}

	internal unsafe static TofCalibration* Construct(TofCalibration* self, [MarshalAs(UnmanagedType.U1)] bool enableLogging)
	{
		*(int*)((byte*)self + 24) = 0;
		*(int*)((byte*)self + 28) = 0;
		*(int*)self = 0;
		*(double*)((byte*)self + 8) = 330.0;
		*(double*)((byte*)self + 16) = 500.0;
		return self;
	}

	internal unsafe static void diq(TofCalibration* self)
	{
	}

	internal unsafe static void Destruct(TofCalibration* self)
	{
		Release(self);
	}

	[SpecialName]
	internal unsafe static TofCalibration* Construct(TofCalibration* self, TofCalibration* rhs)
	{
		Copy(self, rhs);
		return self;
	}

	/// <summary>
	/// Self-assignment is skipped so that Release does not clear state that Copy would then copy from.
	/// </summary>
	internal unsafe static TofCalibration* op_assign(TofCalibration* self, TofCalibration* rhs)
	{
		if (self != rhs)
		{
			Release(self);
			Copy(self, rhs);
		}
		return self;
	}

	internal unsafe static int dit(TofCalibration* self)
	{
		return *(int*)self;
	}

	internal unsafe static double diu(TofCalibration* self)
	{
		return *(double*)((byte*)self + 8);
	}

	internal unsafe static void diu(TofCalibration* self, double newValue)
	{
		// Negative values are clamped to 0.0, and NaN fails the >= test, so it is stored as 0.0
		// too.
		if (newValue >= 0.0)
		{
			*(double*)((byte*)self + 8) = newValue;
		}
		else
		{
			*(double*)((byte*)self + 8) = 0.0;
		}
	}

	internal unsafe static double div(TofCalibration* self)
	{
		return *(double*)((byte*)self + 16);
	}

	internal unsafe static void div(TofCalibration* self, double newValue)
	{
		if (newValue >= 0.0)
		{
			*(double*)((byte*)self + 16) = newValue;
		}
		else
		{
			*(double*)((byte*)self + 16) = 0.0;
		}
	}

	internal unsafe static int diw(TofCalibration* self)
	{
		return *(int*)((byte*)self + 24);
	}

	internal unsafe static void dix(TofCalibration* self)
	{
		Release(self);
	}
}
