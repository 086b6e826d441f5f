// Stand-in for the LabVIEW .NET interop runtime (an outside runtime engine that can't be had here).
// It holds only the members 001_a calls. No VI runtime is present: data space is reserved in the
// caller's buffer, but calling a VI always fails, as it does where the runtime is not installed.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NationalInstruments.LabVIEW.Interop
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EntryPointDSRec
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public long[] Slots;
    }

    public class Exceptionstrings
    {
        public static string FailedinCopyDefForLVDLL { get { return "The LabVIEW runtime failed to run the VI."; } }
    }

    public class VIAssemblyException : Exception
    {
        public VIAssemblyException(string message) : base(message) { }
    }

    public class LVRuntime
    {
        public LVRuntime(string[] entryPointNames, string assemblyLocation, string version)
        {
            EntryPointNames = entryPointNames;
            LVClientPtr = IntPtr.Zero;
        }

        public string[] EntryPointNames { get; private set; }
        public IntPtr LVClientPtr { get; private set; }

        public static int ReserveEntryPointDataSpaceFunc(int entryPoint, IntPtr client, IntPtr dataSpace)
        {
            return dataSpace == IntPtr.Zero ? 1 : 0;
        }

        public static int CallVIFromDllFunc(int entryPoint, IntPtr client, IntPtr dataSpace)
        {
            return 1;
        }

        public static int ReleaseEntryPointDataSpaceFunc(int entryPoint, IntPtr client, IntPtr dataSpace)
        {
            return 0;
        }

        public void throwMissingDependencyException()
        {
            throw new DllNotFoundException("LabVIEW runtime " + string.Join(", ", EntryPointNames));
        }
    }

    public static class DataMarshal
    {
        public static void MarshalInputInt32(IntPtr dataSpace, int value, int slot)
        {
            Marshal.WriteInt64(dataSpace, slot * 8, value);
        }

        public static void MarshalInputUInt16(IntPtr dataSpace, ushort value, int slot)
        {
            Marshal.WriteInt64(dataSpace, slot * 8, value);
        }

        public static void ReleaseDotNetCookies(List<int> cookies)
        {
            cookies.Clear();
        }
    }
}
