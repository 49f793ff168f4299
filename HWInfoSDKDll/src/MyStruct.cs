/*
 * Holds the managed versions of the interop structs in CommonData2.cs, one class per struct. Each
 * byte buffer becomes a string and each number keeps its type. CommonFun.CopyStruct creates one of
 * these classes and fills it by walking its public fields and the struct's public fields side by
 * side by index. Every class therefore has to list its public fields in the same order and count
 * as its struct, with matching numeric types.
 */
using System;

public class SystemOverView
{
    /// <summary>
    /// Twelve strings in the same order as SYSTEMOVERVIEW's buffers. Each one is text decoded up to
    /// the first UTF-16 zero, at most 512 code units.
    /// </summary>
    public string strComputer;
    public string strOSVer;
    public string strDirectXVer;
    public string strIEVer;
    public string strCPU;
    public string strMainBoard;
    public string strMem;
    public string strHDD;
    public string strDisplay;
    public string strMonitor;
    public string strMedia;
    public string strNet;
}
public class OSInfo
{
	/// <summary>
	/// Eleven strings followed by nDpi, in OSINFOS order. nDpi is copied unchanged, because
	/// CopyStruct decodes only byte[] values.
	/// </summary>
	public string strPCName; //计算机名
	public string strName; //名称
	public string strLanguage; //语言
	public string strKernalType; //内核类型
	public string strVersion; //版本
	public string strVersion_sub; //子版本
	public string strServicepack; //补丁包
	public string strInstallDate; //安装日期
	public string strRoot; //根目录
	public string strProductID; //产品ID
	public string strProductKey; //产品KEY
	public int nDpi;
}

public class CpuInfo
{
    /// <summary>
    /// Fourteen strings, six floats, ten ints and a handle, in the same order as CPUINFOS.
    /// Inserting a field anywhere would shift every later pairing in CopyStruct.
    /// </summary>
    public string strOverview;
    public string strName;
    public string strSpec;
    public string strInstructions;
    public string strCodeName;
    public string strStepping;
    public string strPackage;
    public string strL1Inst;
    public string strL1Data;
    public string strL1cache;
    public string strL2;
    public string strL3;
    public string strManuf;
    public string strCpuID;

    public float fCurrentFreq;
    public float fCurrentBusFreq;
    public float fCurrentMulti;
    public float fDefaultMulti;
    public float fVolt;
    public float fHyperTransport;

    public int nTechnology;
    public int nDefaultFreq;
    public int nDefaultBusFreq;
    public int nFamily;
    public int nModel;
    public int nSteppingID;
    public int nFamilyEx;
    public int nModelEx;
    public int nCoreNumber;
    public int nThreadNumber;
	public IntPtr hBitmap;
}

public class MemoryInfo
{
    /// <summary>
    /// Two strings followed by the float and eight ints of MEMORYINFOS, in the same order.
    /// </summary>
    public string strTimeSort;
    public string strType;
    public float fClockFreq;
    public int nMemoryCount;
    public int nChannels;
    public int nMYSize;
    public int nBslots;
    public int nBusedslots;
    public int nSlotmapLow;
    public int nSlotmapHeight;
    public int nMaxmodulesize;
}

public class MemoryModule
{
    /// <summary>
    /// Six strings followed by four ints, pairing in order with MEMORYMODULE.
    /// </summary>
    public string strOverview;
    public string strType;
    public string strManuf;
    public string strSpec;
    public string strLogo;
    public string strSerialNumber;
    public int nFreq;
    public int nYear;
    public int nWeek;
    public int nModuleSize;
}



public class DiskInfo
{
    /// <summary>
    /// Eleven strings followed by the four numbers of DISKINFOS. nSize is uint so that it matches
    /// the boxed uint coming from m_nSize.
    /// </summary>
    public string strOverview;
    public string strName;
    public string strManuf;
    public string strModel;
    public string strSpeed;
    public string strInterfaceType;
    public string strTransSpeed;
    public string strLogo;
    public string strFeture;
    public string strStandard;
    public string strFirmware;
    
    public int nCacheSize;
    public uint nSize;
    public int nUsedTime;
    public int nUsedNum;
}

public class DispalyInfo
{
    /// <summary>
    /// Twelve strings, four floats and two ints, in DISPALYINFOS order.
    /// </summary>
    public string strOverview;
    public string strName;
    public string strManuf;
    public string strTYpe;
    public string strDAC;
    public string strBIOSVer;
    public string strBIOSDate;
    public string strDriver;
    public string strMRType;
    public string strCodeName;
    public string strHWID;
    public string strLogo;

    public float fGPUFreq;
    public float fShaderFreq;
    public float fMRFreq;
    public float fTechnology;

    public int nBusWidth;
    public int nSize;
}

public class MainBoardInfo
{
    /// <summary>
    /// Nineteen strings, one for each MAINBOARDINFOS buffer, in the same order.
    /// </summary>
    public string strOverview;
    public string strName;
    public string strMBManuf;
    public string strMBVendor;
    public string strMBModel;
    public string strChipsetManuf;
    public string strChipsetSerialNumber;
    public string strLPCIO;
    public string strBIOSVer;
    public string strBIOSManuf;
    public string strBIOSDate;
    public string strNorthBridgeVendor;
    public string strNorthBridgeModel;
    public string strNorthBridgeRevision;
    public string strSouthBridgeVendor;
    public string strSouthBridgeModel;
    public string strSouthBridgeRevision;
    public string strMBLogo;
    public string strBIOSLogo;
}

public class MonitorInfo
{
    /// <summary>
    /// Nine strings followed by three floats, in MONITORINFOS order.
    /// </summary>
    public string strOverview;
    public string strName;
    public string strManuf;
    public string strSerial;
    public string strDate;
    public string strImageVHRate;
    public string strMaxRangLimit;
    public string strCurrentMode;
    public string strLogo;

    public float fImageSizeV;
    public float fImageSizeH;
    public float fImageSizeInch;
}

public class NetInfo
{
    /// <summary>
    /// Eight public strings, pairing by index with NETINFOS's eight public buffers.
    /// </summary>
    public string strOverview;
    public string strName;
    public string strManuf;
    public string strIPs;
    public string strGetway;
    public string strMac;
    public string strHWID;
    public string strLogo;
    /// <summary>
    /// Private, so absent from the public field list CopyStruct walks. It is never assigned and
    /// keeps its default of 0.
    /// </summary>
    private int iswlan;
}

public class MediaInfo
{
    /// <summary>
    /// Five strings, one for each MEDIAINFOS buffer.
    /// </summary>
    public string strOverview;
    public string strName;
    public string strManuf;
    public string strHWID;
    public string strLogo;
}

public class SensorInfo
{
    /// <summary>
    /// Numbers only, so every value arrives exactly as SENSORINFOS holds it, with no text decoding.
    /// </summary>
    public float fTemperatureCPU;
    public float fTemperatureMainboard;
    public float fTemperatureDisk;
    public float fTemperatureGPU;
    public float fTemperatureAUX;
    public float fCPUCoreVolt;
    public float fCPUCurrentFreq;
    public float fCPUCurrentBusFreq;
    public float fCPUCurrentMulti;
    public float fCPUHyperTransport;

    public int nFanCPU;
}

public class TemperatureItemInfo
{
    /// <summary>
    /// Receives item_name, dev_index and the three floats of TEMPERATUREITEMINFO by position rather
    /// than by name.
    /// </summary>
    public string strName;
    public int nDevIndex;
    public float fValue;
    public float fMinValue;
    public float fMaxValue;
}
