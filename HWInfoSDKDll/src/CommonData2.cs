/*
 * Declares the fixed-size structs that carry hardware and OS details across the native boundary,
 * one struct per device kind plus system overview, sensor and temperature-item records. Every text
 * field is a byte buffer of PCSTRING_LEN bytes, followed by plain numeric fields, so each struct
 * has a fixed byte size and fixed field offsets. CommonFun.CopyStruct turns a filled struct into
 * the matching class in MyStruct.cs. It pairs public fields by position and decodes each byte
 * buffer as zero-terminated UTF-16, so field order here is part of that contract too.
 */
using System;
using System.Runtime.InteropServices;

public class CommonData2
{
    /// <summary>
    /// Byte length of every text buffer below. Byte2String reads a buffer as UTF-16, so 1024 bytes
    /// hold 512 code units, and with no zero terminator all 512 are returned. Changing this value
    /// moves the offset of every field after the first buffer in every struct.
    /// </summary>
    public const int PCSTRING_LEN = (1024);

    /// CPU信息结构体定义
    [StructLayout(LayoutKind.Sequential, Pack = 1)]	//内存按1个字节对其
    public struct CPUINFOS
    {
        /// <summary>
        /// With Pack = 1 nothing is padded. The 14 buffers take 14 × 1024 = 14336 bytes, so
        /// m_fCurrentFreq sits at 14336, the ints start at 14336 + 6 × 4 = 14360, and m_hBitmap
        /// starts at 14360 + 10 × 4 = 14400.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufOverview;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufSpec;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufInstructions;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufCodeName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufStepping;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufPackage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufL1Inst;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufL1Data;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufL1cache;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufL2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufL3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufCpuID;
        public float m_fCurrentFreq;
        public float m_fCurrentBusFreq;
        public float m_fCurrentMulti;
        public float m_fDefaultMulti;
        public float m_fVolt;
        public float m_fHyperTransport;

        public int m_nTechnology;
        public int m_nDefaultFreq;
        public int m_nDefaultBusFreq;
        public int m_nFamily;
        public int m_nModel;
        public int m_nSteppingID;
        public int m_nFamilyEx;
        public int m_nModelEx;
        public int m_nCoreNumber;
        public int m_nThreadNumber;
        /// <summary>
        /// Pointer-sized, so CPUINFOS is 14404 bytes in a 32-bit process and 14408 in a 64-bit one.
        /// CopyStruct copies the handle value unchanged into CpuInfo.hBitmap.
        /// </summary>
        public IntPtr m_hBitmap;

    }


    /// 磁盘信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]	//内存按1个字节对其
    public struct DISKINFOS
    {
        /// <summary>
        /// Eleven buffers fill offsets 0 to 11263. The four 4-byte numbers follow at 11264, 11268,
        /// 11272 and 11276, for 11280 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufOverview;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufModel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufSpeed;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufInterfaceType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufTransSpeed;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufLogo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufFeture;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufStandard;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufFirmware;
        
        public int m_nCacheSize;
        /// <summary>
        /// This is the only unsigned field here, and CopyStruct hands it on as a boxed uint.
        /// DiskInfo.nSize therefore has to stay uint, because FieldInfo.SetValue throws
        /// ArgumentException rather than convert it to int.
        /// </summary>
        public uint m_nSize;
        public int m_nUsedTime;
        public int m_nUsedNum;
    }
    /// 显示设备信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]	//内存按1个字节对其
    public struct DISPALYINFOS
    {
        /// <summary>
        /// Twelve buffers take 12288 bytes. The four floats sit at 12288 to 12303 and the two ints
        /// at 12304 and 12308, for 12312 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufOverview;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufTYpe;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufDAC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufBIOSVer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufBIOSDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufDriver;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMRType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufCodeName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufHWID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufLogo;

        public float m_fGPUFreq;
        public float m_fShaderFreq;
        public float m_fMRFreq;
        public float m_fTechnology;

        public int m_nBusWidth;
        public int m_nSize;
    }
    /// 主板信息
    public struct MAINBOARDINFOS
    {
        /// <summary>
        /// Has no StructLayout attribute, so the C# default sequential layout applies. All 19
        /// fields are byte buffers, which need no alignment, so the struct is 19 × 1024 = 19456
        /// bytes either way. Its 19 fields pair in order with MainBoardInfo's 19 strings.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufOverview;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMBManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMBVendor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMBModel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufChipsetManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufChipsetSerialNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufLPCIO;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufBIOSVer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufBIOSManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufBIOSDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufNorthBridgeVendor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufNorthBridgeModel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufNorthBridgeRevision;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufSouthBridgeVendor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufSouthBridgeModel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufSouthBridgeRevision;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMBLogo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufBIOSLogo;
    }

    /// 媒体设备信息
    public struct MEDIAINFOS
    {
        /// <summary>
        /// Five buffers and no StructLayout attribute. As with MAINBOARDINFOS, byte-only content
        /// gives 5 × 1024 = 5120 bytes with no padding.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufOverview;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufHWID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufLogo;
    }
    /// 内存信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]	//内存按1个字节对其
    public struct MEMORYINFOS
    {
        /// <summary>
        /// Only two buffers (2048 bytes) lead this struct. m_fClockFreq sits at 2048 and the eight
        /// ints at 2052 to 2083, for 2084 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufTimeSort;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufType;

        public float m_fClockFreq;
        public int m_nMemoryCount;
        public int m_nChannels;
        public int m_nMYSize;
        public int m_nBslots;
        public int m_nBusedslots;
        public int m_nSlotmapLow;
        public int m_nSlotmapHeight;
        public int m_nMaxmodulesize;
    }
    /// 内存插槽信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]	//内存按1个字节对其
    public struct MEMORYMODULE
    {
        /// <summary>
        /// Six buffers take 6144 bytes and the four ints follow at 6144 to 6159, giving 6160 bytes
        /// in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufOverview;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufSpec;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufLogo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufSerialNumber;

        public int m_nFreq;
        public int m_nYear;
        public int m_nWeek;
        public int m_nModuleSize;
    }
    /// 显示器信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]	//内存按1个字节对其
    public struct MONITORINFOS
    {
        /// <summary>
        /// Nine buffers take 9216 bytes and the three floats follow at 9216, 9220 and 9224, giving
        /// 9228 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufOverview;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufSerial;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufImageVHRate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMaxRangLimit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufCurrentMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufLogo;

        public float m_fImageSizeV;
        public float m_fImageSizeH;
        public float m_fImageSizeInch;

    }
    /// 网络信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]	//内存按1个字节对其
    public struct NETINFOS
    {
        /// <summary>
        /// Eight buffers take 8192 bytes, and m_iswlan fills the last four, giving 8196 bytes in
        /// all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufOverview;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufManuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufIPs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufGetway;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufHWID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufLogo;

        /// <summary>
        /// Private, but the marshaller still reads and writes its four bytes. Type.GetFields() with
        /// no arguments returns only public fields, so CopyStruct never sees this field. Its public
        /// field list is the eight buffers, matching NetInfo's eight public strings.
        /// </summary>
        private int m_iswlan;
    }
    /// 操作系统信息
    public struct OSINFOS
    {
        /// <summary>
        /// No StructLayout attribute here. The 11 buffers end at 11264, a multiple of 4, so os_dpi
        /// lands at 11264 under the default packing as well, and the struct is 11268 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_pcname;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_language;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_kernal_type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_version;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_version_sub;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_servicepack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_install_date;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_root;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_product_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] os_product_key;
        public int os_dpi;
    }
    /// 传感器信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]	//内存按1个字节对其
    public struct SENSORINFOS
    {
        /// <summary>
        /// Holds no byte buffers, so CopyStruct copies every field to SensorInfo value for value.
        /// The ten floats take offsets 0 to 39, m_nFanCPU sits at 40, and the struct is 44 bytes.
        /// </summary>
        public float m_fTemperatureCPU;
        public float m_fTemperatureMainboard;
        public float m_fTemperatureDisk;
        public float m_fTemperatureGPU;
        public float m_fTemperatureAUX;
        public float m_fCPUCoreVolt;
        public float m_fCPUCurrentFreq;
        public float m_fCPUCurrentBusFreq;
        public float m_fCPUCurrentMulti;
        public float m_fCPUHyperTransport;

        public int m_nFanCPU;
    }
    /// 系统概要信息
    public struct SYSTEMOVERVIEW
    {
        /// <summary>
        /// Twelve buffers and no StructLayout attribute, 12288 bytes in all. CopyStruct pairs them
        /// in this order with SystemOverView's twelve strings.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufComputer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufOSVer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufDirectXVer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufIEVer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufCPU;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMainBoard;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMem;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufHDD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufDisplay;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMonitor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufMedia;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] m_bufNet;
    }
    /// 温度项目信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]	//内存按1个字节对其
    public struct TEMPERATUREITEMINFO
    {
        /// <summary>
        /// Field names differ from TemperatureItemInfo's (item_name versus strName, dev_index
        /// versus nDevIndex). CopyStruct pairs fields by position, not by name, so only the order
        /// matters. Offsets: the name takes 0 to 1023, then dev_index at 1024, fValue at 1028,
        /// fMinValue at 1032, fMaxValue at 1036, for 1040 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PCSTRING_LEN)]
        public byte[] item_name;
        public int dev_index;
        public float fValue;
        public float fMinValue;
        public float fMaxValue;
    }
}
