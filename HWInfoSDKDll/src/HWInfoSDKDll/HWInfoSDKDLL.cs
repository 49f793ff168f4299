/*
 * Wraps a native hardware-information library that exposes an object whose member functions are
 * reached through its method table. Init creates that object through an exported function and
 * stores its pointer in g_InterfacePtr, which every query then shares. Each query looks up a fixed
 * method-table slot, turns it into a thiscall delegate, calls it with a fresh native struct, and
 * passes the result to CommonFun.CopyStruct together with the caller's struct. Exit calls the
 * object's slot-0 method to release it. SetKey and UnInit call plain exports that take no object
 * pointer. The HANDWARETYPE enum gives the type codes passed to the temperature query.
 */
using System;
using System.Runtime.InteropServices;


namespace HWInfoSDKDll
{
    /// <summary>
    /// Each instance holds one native object pointer, and every query resolves its function from
    /// that object's method table at call time, so no delegate is cached between calls.
    /// </summary>
    public class CHardwareInfoInterface
    {
        /// <summary>
        /// SetAuthKey is a plain export that takes no object pointer, so this call does not depend
        /// on g_InterfacePtr.
        /// </summary>
        public void SetKey(string strLicenseID,string strKey)
        {
            SetAuthKey(strLicenseID, strKey);
        }
        public bool Init()
        {
            // Returns true only when the native factory hands back a non-null object; on false
            // g_InterfacePtr stays IntPtr.Zero, and every query reads through that pointer, so
            // queries need a successful Init first.
            g_InterfacePtr = CreateHardwareInfo();
            if(g_InterfacePtr!=IntPtr.Zero)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns 0 whatever Free does; Free takes no arguments, so it acts apart from this
        /// instance's object pointer.
        /// </summary>
        public int UnInit()
        {
            //release Memory of raw data
            Free();
            return 0;
        }
        public void Exit()
        {
            //Release instance of C++ Class
            Dll_Exit fnDll_Exit = GetInterfaceMethod<Dll_Exit>(g_InterfacePtr, 0);
            fnDll_Exit(g_InterfacePtr);

        }

        public  bool GetSystemOverView(ref SystemOverView pInfo)
        {
            // Every query follows this shape: a fresh native struct, the delegate for a fixed slot
            // (1 here), the native call filling the struct by ref, then CopyStruct with pInfo.
            // pInfo goes to CopyStruct even when the native call returns false.
            CommonData2.SYSTEMOVERVIEW Info = new CommonData2.SYSTEMOVERVIEW();
            Dll_GetSystemOverView fnDll_GetSystemOverView = GetInterfaceMethod<Dll_GetSystemOverView>(g_InterfacePtr, 1);
            Boolean bRet = fnDll_GetSystemOverView(g_InterfacePtr, ref Info);
            CommonFun.CopyStruct<SystemOverView, CommonData2.SYSTEMOVERVIEW>(ref pInfo, Info);
            return bRet;
        }
        
        public  bool GetOSInfos(ref OSInfo pInfo)
        {
            CommonData2.OSINFOS Info =new CommonData2.OSINFOS();
            // Slot 2 of the native method table; each slot number must match the native member
            // order, or a different function is called with this signature.
            Dll_GetOSInfos fnDll_GetOSInfos=GetInterfaceMethod<Dll_GetOSInfos>(g_InterfacePtr,2);
            Boolean bRet = fnDll_GetOSInfos(g_InterfacePtr, ref Info);
            CommonFun.CopyStruct<OSInfo, CommonData2.OSINFOS>(ref pInfo, Info);
            return bRet;
        }


        public   bool GetCPUInfos(ref CpuInfo pInfo)
        {
            CommonData2.CPUINFOS Info=new CommonData2.CPUINFOS();
            Dll_GetCPUInfos fnDll_GetCPUInfos=GetInterfaceMethod<Dll_GetCPUInfos>(g_InterfacePtr,3);
            Boolean bRet=fnDll_GetCPUInfos(g_InterfacePtr,ref Info);
            CommonFun.CopyStruct<CpuInfo,CommonData2.CPUINFOS>(ref pInfo, Info);
            return bRet;
        }

        public   bool GetMemoryInfos(ref MemoryInfo pInfo)
        {
            CommonData2.MEMORYINFOS Info = new CommonData2.MEMORYINFOS();
            Dll_GetMemoryInfos fnDll_GetMemoryInfos = GetInterfaceMethod<Dll_GetMemoryInfos>(g_InterfacePtr, 4);
            Boolean bRet = fnDll_GetMemoryInfos(g_InterfacePtr, ref Info);
            CommonFun.CopyStruct<MemoryInfo, CommonData2.MEMORYINFOS>(ref pInfo, Info);
            return bRet;
        }

        public   bool GetMemoryModuleInfos(int  index,ref MemoryModule pInfo)
        {
            CommonData2.MEMORYMODULE Info = new CommonData2.MEMORYMODULE();
            // Slot 5; index is passed to the native side unchanged and is not range-checked here.
            Dll_GetMemoryModuleInfos fnDll_GetMemoryModuleInfos = GetInterfaceMethod<Dll_GetMemoryModuleInfos>(g_InterfacePtr, 5);
            Boolean bRet = fnDll_GetMemoryModuleInfos(g_InterfacePtr,index, ref Info);
            CommonFun.CopyStruct<MemoryModule, CommonData2.MEMORYMODULE>(ref pInfo, Info);
            return bRet;
        }

        //the Disk number is contain partitions
        public  int GetDiskNumber()
        {
            // Slot 6, called with only the object pointer, so its delegate has no argument besides
            // This.
            Dll_GetDiskNumber fnDll_GetDiskNumber=GetInterfaceMethod<Dll_GetDiskNumber>(g_InterfacePtr,6);
            return fnDll_GetDiskNumber(g_InterfacePtr);
        }
        //index:disk index,the MAX value is what is returned by GetDiskNumber
        public   bool GetDiskInfos(int index,ref DiskInfo pInfo)
        {
            CommonData2.DISKINFOS Info=new CommonData2.DISKINFOS();
            Dll_GetDiskInfos fnDll_GetDiskInfos=GetInterfaceMethod<Dll_GetDiskInfos>(g_InterfacePtr,7);
            Boolean bRet=fnDll_GetDiskInfos(g_InterfacePtr,index,ref Info);
            CommonFun.CopyStruct<DiskInfo,CommonData2.DISKINFOS>(ref pInfo, Info);
            return bRet;
        }

        /// <summary>
        /// Two results come back: the native int return value and whatever the native side writes
        /// into nCount, both passed through untouched.
        /// </summary>
        public  int GetDisplayNumber(ref int nCount)
        {
            Dll_GetDisplayNumber fnDll_GetDisplayNumber=GetInterfaceMethod<Dll_GetDisplayNumber>(g_InterfacePtr,8);
            return fnDll_GetDisplayNumber(g_InterfacePtr,ref nCount);
        }
        public  bool GetDisplayInfos(int index,ref DispalyInfo pInfo ,bool bGetDispFail)
        {

            CommonData2.DISPALYINFOS Info =new CommonData2.DISPALYINFOS();
            Dll_GetDisplayInfos fnDll_GetDisplayInfos=GetInterfaceMethod<Dll_GetDisplayInfos>(g_InterfacePtr,9);
            // bGetDispFail is passed straight through; like the bool return value, it marshals as
            // a 4-byte Win32 BOOL by default.
            Boolean bRet=fnDll_GetDisplayInfos(g_InterfacePtr,index,ref Info,bGetDispFail);
            CommonFun.CopyStruct<DispalyInfo,CommonData2.DISPALYINFOS>(ref pInfo,Info);
            return bRet;
        }

        public   bool GetMainboardInfos(ref MainBoardInfo pInfo)
        {
            CommonData2.MAINBOARDINFOS  Info =new CommonData2.MAINBOARDINFOS();
            Dll_GetMainboardInfos fnDll_GetMainboardInfos=GetInterfaceMethod<Dll_GetMainboardInfos>(g_InterfacePtr,10);
            Boolean bRet=fnDll_GetMainboardInfos(g_InterfacePtr,ref Info);
            CommonFun.CopyStruct<MainBoardInfo,CommonData2.MAINBOARDINFOS>(ref pInfo, Info);
            return bRet;
        }

        public  int GetMonitorNumber()
        {
            // Slots 11 through 16 repeat the count-then-indexed-info pairing used for disks:
            // monitors, network, then media.
            Dll_GetMonitorNumber fnDll_GetMonitorNumber=GetInterfaceMethod<Dll_GetMonitorNumber>(g_InterfacePtr,11);
            return fnDll_GetMonitorNumber(g_InterfacePtr);
        }

        public    bool GetMonitorInfos(int index,ref MonitorInfo pInfo)
        {
            CommonData2.MONITORINFOS Info=new CommonData2.MONITORINFOS();
            Dll_GetMonitorInfos fnDll_GetMonitorInfos=GetInterfaceMethod<Dll_GetMonitorInfos>(g_InterfacePtr,12);
            Boolean bRet=fnDll_GetMonitorInfos(g_InterfacePtr,index,ref Info);
            CommonFun.CopyStruct<MonitorInfo,CommonData2.MONITORINFOS>(ref pInfo, Info);
            return bRet;
        }

        public  int GetNetNumber()
        {
            Dll_GetNetNumber fnDll_GetNetNumber=GetInterfaceMethod<Dll_GetNetNumber>(g_InterfacePtr,13);
            return fnDll_GetNetNumber(g_InterfacePtr);
        }

        public   bool GetNetInfos(int index,ref NetInfo pInfo)
        {
            CommonData2.NETINFOS Info=new CommonData2.NETINFOS();
            Dll_GetNetInfos fnDll_GetNetInfos=GetInterfaceMethod<Dll_GetNetInfos>(g_InterfacePtr,14);
            Boolean bRet=fnDll_GetNetInfos(g_InterfacePtr,index,ref Info);
            CommonFun.CopyStruct<NetInfo,CommonData2.NETINFOS>(ref pInfo, Info);
            return bRet;
        }

        public  int GetMediaNumber()
        {
            Dll_GetMediaNumber fnDll_GetMediaNumber=GetInterfaceMethod<Dll_GetMediaNumber>(g_InterfacePtr,15);
            return fnDll_GetMediaNumber(g_InterfacePtr);
        }
        public   bool GetMediaInfos(int index,ref MediaInfo pInfo)
        {
            CommonData2.MEDIAINFOS Info=new CommonData2.MEDIAINFOS();
            Dll_GetMediaInfos fnDll_GetMediaInfos=GetInterfaceMethod<Dll_GetMediaInfos>(g_InterfacePtr,16);
            Boolean bRet=fnDll_GetMediaInfos(g_InterfacePtr,index,ref Info);
            CommonFun.CopyStruct<MediaInfo,CommonData2.MEDIAINFOS>(ref pInfo, Info);
            return bRet;
        }

        //obtain sensors Datas
        public   bool GetSensorInfos(ref SensorInfo pInfo)
        {
            CommonData2.SENSORINFOS Info=new CommonData2.SENSORINFOS ();
            // Slot 17 is the last query without an index; it fills one whole sensor struct per
            // call.
            Dll_GetSensorInfos fnDll_GetSensorInfos=GetInterfaceMethod<Dll_GetSensorInfos>(g_InterfacePtr,17);
            Boolean bRet=fnDll_GetSensorInfos(g_InterfacePtr,ref Info);
            CommonFun.CopyStruct<SensorInfo, CommonData2.SENSORINFOS>(ref pInfo, Info);
            return bRet;
        }
        //~type:hardware type
        //~pInfo
        //~index:the index of this type hardware. if index==-1,it will pick the first sensor from all founded sensors
        //for example:if you want to obtain all fans' speed
        //you will call this interface many time. for the first time ,set index=0;for the second time,set index=1;
        //for the third time ,set index=2
        //because different hardware has different sensors
        public   bool GetDevAllItemTemperature(HANDWARETYPE type,ref TemperatureItemInfo pInfo,int index)
        {
            CommonData2.TEMPERATUREITEMINFO Info=new CommonData2.TEMPERATUREITEMINFO();
            // Slot 18; the delegate takes index before the struct, while this wrapper takes them
            // the other way round.
            Dll_GetDevAllItemTemperature fnDll_GetDevAllItemTemperature=GetInterfaceMethod<Dll_GetDevAllItemTemperature>(g_InterfacePtr,18);
            // The enum is cast to uint for the native call, e.g. TEMP_CPUCORE2 (0x22) goes across
            // as 34u and TEMP_CPUFAN as 16u.
            Boolean bRet=fnDll_GetDevAllItemTemperature(g_InterfacePtr,(uint)type,index,ref Info);
            CommonFun.CopyStruct<TemperatureItemInfo,CommonData2.TEMPERATUREITEMINFO>(ref pInfo, Info);
            return bRet;
        }
        /// <summary>
        /// The three exports below are bound by name and resolved from m_ImportDll on first call.
        /// </summary>
        [DllImport(m_ImportDll, EntryPoint = "CreateHardwareInfo")]
        static extern IntPtr CreateHardwareInfo();

        [DllImport(m_ImportDll, EntryPoint = "SetAuthKey")]
        static extern void SetAuthKey(string strLicenseID, string strKey);

        [DllImport(m_ImportDll, EntryPoint = "Free")]
        static extern void Free();

        /// <summary>
        /// Starts as IntPtr.Zero, since new IntPtr() has value zero, and is set only by Init.
        /// </summary>
        IntPtr g_InterfacePtr = new IntPtr();
        //dll import name;
        const string m_ImportDll = "HWInfoSDK.dll";
        /// <summary>
        /// The first read takes the pointer stored at offset 0 of the object (its method table);
        /// the second takes the entry at method times pointer size. For example, slot 7 is at
        /// offset 56 in a 64-bit process and 28 in a 32-bit one.
        /// </summary>
        static T GetInterfaceMethod< T>(IntPtr ptrInterface, int method)
        {
            
            IntPtr ptrMethod =  Marshal.ReadIntPtr( (Marshal.ReadIntPtr(ptrInterface, 0)), method * Marshal.SizeOf(typeof(IntPtr)));
            // Marshal.GetDelegateForFunctionPointer returns Delegate, so the result is boxed to
            // object before the cast to the unconstrained T; T must be one of the delegate types
            // below.
            return (T)(object)Marshal.GetDelegateForFunctionPointer(ptrMethod, typeof(T)); 
        }


        /// <summary>
        /// ThisCall makes each delegate a native member-function call, with This carrying the
        /// object pointer; the bool returns marshal as 4-byte BOOL. Parameter order and types must
        /// match the native slots exactly.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetSystemOverView
            (
                [In]
                IntPtr This,
                ref CommonData2.SYSTEMOVERVIEW p
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetOSInfos
            (
                [In]
                IntPtr This,
                ref CommonData2.OSINFOS p
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetCPUInfos
            (
                [In]
                IntPtr This,
                ref CommonData2.CPUINFOS p
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetMemoryInfos
            (
                [In]
                IntPtr This,
                ref CommonData2.MEMORYINFOS p
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetMemoryModuleInfos
            (
                [In]
                IntPtr This,
                Int32 index,
                ref CommonData2.MEMORYMODULE p
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate int Dll_GetDiskNumber
            (
                [In]
                IntPtr This
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetDiskInfos
            (
                [In]
                IntPtr This,
                int index,
                ref CommonData2.DISKINFOS p
            );
        /// <summary>
        /// The one count delegate with an extra argument; nCount is passed by ref so the native
        /// side can write it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate int Dll_GetDisplayNumber
            (
                [In]
                IntPtr This,
                ref Int32 nCount
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetDisplayInfos
            (
                [In]
                IntPtr This,
                int index,
                ref CommonData2.DISPALYINFOS p,
                bool bGetDispFail
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetMainboardInfos
            (
                [In]
                IntPtr This,
                ref  CommonData2.MAINBOARDINFOS p
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate int Dll_GetMonitorNumber
            (
                [In]
                IntPtr This
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetMonitorInfos
            (
                [In]
                IntPtr This,
                int index,
                ref CommonData2.MONITORINFOS p
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate int Dll_GetNetNumber
            (
                [In]
                IntPtr This
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetNetInfos
            (
                [In]
                IntPtr This,
                int index,
                ref CommonData2.NETINFOS p
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate int Dll_GetMediaNumber
            (
                [In]
                IntPtr This
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetMediaInfos
            (
                [In]
                IntPtr This,
                Int32 index,
                ref CommonData2.MEDIAINFOS p
            );
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetSensorInfos
            (
                [In]
                IntPtr This,
                ref CommonData2.SENSORINFOS p
            );
        /// <summary>
        /// Declared with the type and index before the struct, matching the native slot-18 member.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate bool Dll_GetDevAllItemTemperature(
            [In]
            IntPtr This,
            UInt32 type,
            int index,
            ref CommonData2.TEMPERATUREITEMINFO p
            );

        /// <summary>
        /// Returns nothing; bound to slot 0 and used only by Exit.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
        private delegate void Dll_Exit
            (
                [In]
                IntPtr This
            );

    };
}

/// <summary>
/// Declared outside the namespace, so it sits in the global namespace; values are passed as uint by
/// GetDevAllItemTemperature.
/// </summary>
public enum HANDWARETYPE
{
    /*
     Why the value of TEMPINVALID and FANINVALID are the same? 
     they are both 0x0,because temperature are defines as 0x0-0x6 and FAN as 0x10.0x7-0xf no define.
    
     */
    TEMPINVALID		    = 0x0,
	FANINVALID		    = 0x0,

    /// <summary>
    /// TEMPINVALID, FANINVALID and TEMP_CPU all equal 0, so a switch on this enum cannot hold
    /// separate case labels for them.
    /// </summary>
    TEMP_CPU            = 0x0,
    TEMP_DISP           = 0x1,
    TEMP_MAINBOARD      = 0x2,
    TEMP_HDD            = 0x3,
    TEMP_ACPI           = 0x4,
    TEMP_AUX            = 0x5,
    TEMP_BAT            = 0x6,
    
    /// <summary>
    /// 0x10 is 16, apart from the temperature values 0 to 6.
    /// </summary>
    TEMP_CPUFAN         = 0x10,

    /// <summary>
    /// Each core value is this base plus the core number, e.g. core 3 is 0x20 + 3 = 0x23 = 35.
    /// </summary>
    TEMP_CPUCORE_NUM    = 0x20,
    TEMP_CPUCORE1       = 0x21,
    TEMP_CPUCORE2       = 0x22,
    TEMP_CPUCORE3       = 0x23,
    TEMP_CPUCORE4       = 0x24,
};
