/*
 * Wraps a single LabVIEW VI entry point so .NET code can call it as a static method. LvClient's
 * static constructor loads the LabVIEW runtime once and caches its client pointer. Each call then
 * reserves a data space, writes the four inputs into numbered slots, runs the VI and releases the
 * data space again.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.Interop;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;
namespace a
{
    sealed class LvClient
    {        
        /// <summary>
        /// Holds the single entry point name that is handed to LVRuntime when the static
        /// constructor runs.
        /// </summary>
        internal static String[] EPointNames = new String[]
            {
                @"Zwei_MadCatz_006.vi",
            };        
        internal static LVRuntime LVRuntimeInst;        
        internal static IntPtr LVClient;
        internal static ResourceManager StringResource;
        private LvClient()
        {
        }
        /// <summary>
        /// Runs once, before the first use of any static member of LvClient. It passes the entry
        /// names, this assembly's file path and "14.0" to LVRuntime, then caches the client pointer
        /// that every VI call uses.
        /// </summary>
        static LvClient()
        {
            StringResource = new ResourceManager("NationalInstruments.LabVIEW.Interop.Exceptionstrings", typeof(Exceptionstrings).Assembly);
            LVRuntimeInst = new LVRuntime(EPointNames, Assembly.GetAssembly(typeof(LvClient)).Location, "14.0");
            LVClient = LVRuntimeInst.LVClientPtr;
        }
    }    
    sealed class ArrayMarshalMethods
    {
    }
    /// <summary>
    /// A LabVIEW VI Dll Wrapper
    /// </summary>
    public sealed class VirtualInstrumentInvoker
    {
        /// <summary>
        /// Zwei MadCatz.vi
        /// </summary>
        /// <param name="joystick__32rechts__32__40ID__41">
        /// Input Parameter: joystick (rechts) (ID)
        /// </param>
        /// <param name="joystick__32links__32__40ID__41">
        /// Input Parameter: joystick (links) (ID)
        /// </param>
        /// <param name="netzwerk__45Port__32oder__32__45Dienst">
        /// Input Parameter: netzwerk-Port oder -Dienst
        /// </param>
        /// <param name="timeout__32in__32ms__32__4060000__41">
        /// Input Parameter: timeout in ms (&lt;=60000)
        /// </param>
        public static void Zwei_MadCatz_006(Int32 joystick__32rechts__32__40ID__41, Int32 joystick__32links__32__40ID__41, UInt16 netzwerk__45Port__32oder__32__45Dienst,Int32 timeout__32in__32ms__32__4060000__41)
        {            
            Int32 lvDotNetStatus=0;                                    
            // Allocates an unmanaged buffer the size of EntryPointDSRec, which is freed with
            // FreeHGlobal at the end of the call.
            IntPtr lvDataBufferPointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(EntryPointDSRec)));
            // A nonzero status means the reservation failed, so the method throws before any input
            // is written.
            lvDotNetStatus = LVRuntime.ReserveEntryPointDataSpaceFunc(0,LvClient.LVClient, lvDataBufferPointer);
            if(lvDotNetStatus != 0)
               LvClient.LVRuntimeInst.throwMissingDependencyException();
            // The last argument is the input slot index; slots 0 to 3 follow the method's
            // parameter order.
            DataMarshal.MarshalInputInt32(lvDataBufferPointer, joystick__32rechts__32__40ID__41, 0);
            DataMarshal.MarshalInputInt32(lvDataBufferPointer, joystick__32links__32__40ID__41, 1);
            DataMarshal.MarshalInputUInt16(lvDataBufferPointer, netzwerk__45Port__32oder__32__45Dienst, 2);
            DataMarshal.MarshalInputInt32(lvDataBufferPointer, timeout__32in__32ms__32__4060000__41, 3);            
            List<Int32> lvDotNetMemList = new List<int>();
            // A nonzero status from running the VI is turned into a VIAssemblyException that uses
            // a resource string.
            lvDotNetStatus = LVRuntime.CallVIFromDllFunc(0,LvClient.LVClient, lvDataBufferPointer);
            if (lvDotNetStatus != 0)
            {
                VIAssemblyException lvException= new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
                throw lvException;
            }
            //Extract Values 
            DataMarshal.ReleaseDotNetCookies(lvDotNetMemList);
            // Releases the runtime's data space for this buffer before the buffer itself is freed;
            // the returned status is not checked.
            lvDotNetStatus = LVRuntime.ReleaseEntryPointDataSpaceFunc(0,LvClient.LVClient, lvDataBufferPointer);
            Marshal.FreeHGlobal(lvDataBufferPointer);
            //End Extract Values 
        }
    }
}
