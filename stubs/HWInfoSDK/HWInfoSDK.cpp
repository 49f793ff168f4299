// Stand-in for the native hardware SDK HWInfoSDK.dll that HWInfoSDKDll's CHardwareInfoInterface
// wraps. It has no readings of its own: CreateHardwareInfo reads a plain text data file, whose path
// the environment variable HWINFOSDK_DATA gives, and returns null without one. Each Get method fills
// its record in CommonData2's layout (packed as declared, text as UTF-16 in 1024-byte buffers) from
// the file's "record.Field=value" lines (indexed records: "disk.0.Name=..."; per-item readings:
// "item.<type>.<index>.Value=..."). It asks for no licence and accepts none.
// Build: g++ -shared -fPIC -o HWInfoSDK.dll HWInfoSDK.cpp
#include <cstdint>
#include <cstdlib>
#include <cstring>
#include <fstream>
#include <iconv.h>
#include <map>
#include <string>

namespace
{
    // kinds: s text (1024 bytes of UTF-16), f float, i int, u unsigned int, p pointer-sized handle
    struct Field { const char* name; char kind; };

    const Field overview[] = { {"Computer", 's'}, {"OSVer", 's'}, {"DirectXVer", 's'}, {"IEVer", 's'}, {"CPU", 's'}, {"MainBoard", 's'},
        {"Mem", 's'}, {"HDD", 's'}, {"Display", 's'}, {"Monitor", 's'}, {"Media", 's'}, {"Net", 's'}, {} };
    const Field os[] = { {"PCName", 's'}, {"Name", 's'}, {"Language", 's'}, {"KernalType", 's'}, {"Version", 's'}, {"VersionSub", 's'},
        {"Servicepack", 's'}, {"InstallDate", 's'}, {"Root", 's'}, {"ProductID", 's'}, {"ProductKey", 's'}, {"Dpi", 'i'}, {} };
    const Field cpu[] = { {"Overview", 's'}, {"Name", 's'}, {"Spec", 's'}, {"Instructions", 's'}, {"CodeName", 's'}, {"Stepping", 's'},
        {"Package", 's'}, {"L1Inst", 's'}, {"L1Data", 's'}, {"L1cache", 's'}, {"L2", 's'}, {"L3", 's'}, {"Manuf", 's'}, {"CpuID", 's'},
        {"CurrentFreq", 'f'}, {"CurrentBusFreq", 'f'}, {"CurrentMulti", 'f'}, {"DefaultMulti", 'f'}, {"Volt", 'f'}, {"HyperTransport", 'f'},
        {"Technology", 'i'}, {"DefaultFreq", 'i'}, {"DefaultBusFreq", 'i'}, {"Family", 'i'}, {"Model", 'i'}, {"SteppingID", 'i'},
        {"FamilyEx", 'i'}, {"ModelEx", 'i'}, {"CoreNumber", 'i'}, {"ThreadNumber", 'i'}, {"Bitmap", 'p'}, {} };
    const Field memory[] = { {"TimeSort", 's'}, {"Type", 's'}, {"ClockFreq", 'f'}, {"MemoryCount", 'i'}, {"Channels", 'i'}, {"MYSize", 'i'},
        {"Bslots", 'i'}, {"Busedslots", 'i'}, {"SlotmapLow", 'i'}, {"SlotmapHeight", 'i'}, {"Maxmodulesize", 'i'}, {} };
    const Field module[] = { {"Overview", 's'}, {"Type", 's'}, {"Manuf", 's'}, {"Spec", 's'}, {"Logo", 's'}, {"SerialNumber", 's'},
        {"Freq", 'i'}, {"Year", 'i'}, {"Week", 'i'}, {"ModuleSize", 'i'}, {} };
    const Field disk[] = { {"Overview", 's'}, {"Name", 's'}, {"Manuf", 's'}, {"Model", 's'}, {"Speed", 's'}, {"InterfaceType", 's'},
        {"TransSpeed", 's'}, {"Logo", 's'}, {"Feture", 's'}, {"Standard", 's'}, {"Firmware", 's'},
        {"CacheSize", 'i'}, {"Size", 'u'}, {"UsedTime", 'i'}, {"UsedNum", 'i'}, {} };
    const Field display[] = { {"Overview", 's'}, {"Name", 's'}, {"Manuf", 's'}, {"TYpe", 's'}, {"DAC", 's'}, {"BIOSVer", 's'},
        {"BIOSDate", 's'}, {"Driver", 's'}, {"MRType", 's'}, {"CodeName", 's'}, {"HWID", 's'}, {"Logo", 's'},
        {"GPUFreq", 'f'}, {"ShaderFreq", 'f'}, {"MRFreq", 'f'}, {"Technology", 'f'}, {"BusWidth", 'i'}, {"Size", 'i'}, {} };
    const Field mainboard[] = { {"Overview", 's'}, {"Name", 's'}, {"MBManuf", 's'}, {"MBVendor", 's'}, {"MBModel", 's'},
        {"ChipsetManuf", 's'}, {"ChipsetSerialNumber", 's'}, {"LPCIO", 's'}, {"BIOSVer", 's'}, {"BIOSManuf", 's'}, {"BIOSDate", 's'},
        {"NorthBridgeVendor", 's'}, {"NorthBridgeModel", 's'}, {"NorthBridgeRevision", 's'}, {"SouthBridgeVendor", 's'},
        {"SouthBridgeModel", 's'}, {"SouthBridgeRevision", 's'}, {"MBLogo", 's'}, {"BIOSLogo", 's'}, {} };
    const Field monitor[] = { {"Overview", 's'}, {"Name", 's'}, {"Manuf", 's'}, {"Serial", 's'}, {"Date", 's'}, {"ImageVHRate", 's'},
        {"MaxRangLimit", 's'}, {"CurrentMode", 's'}, {"Logo", 's'}, {"ImageSizeV", 'f'}, {"ImageSizeH", 'f'}, {"ImageSizeInch", 'f'}, {} };
    const Field net[] = { {"Overview", 's'}, {"Name", 's'}, {"Manuf", 's'}, {"IPs", 's'}, {"Getway", 's'}, {"Mac", 's'}, {"HWID", 's'},
        {"Logo", 's'}, {"IsWlan", 'i'}, {} };
    const Field media[] = { {"Overview", 's'}, {"Name", 's'}, {"Manuf", 's'}, {"HWID", 's'}, {"Logo", 's'}, {} };
    const Field sensor[] = { {"TemperatureCPU", 'f'}, {"TemperatureMainboard", 'f'}, {"TemperatureDisk", 'f'}, {"TemperatureGPU", 'f'},
        {"TemperatureAUX", 'f'}, {"CPUCoreVolt", 'f'}, {"CPUCurrentFreq", 'f'}, {"CPUCurrentBusFreq", 'f'}, {"CPUCurrentMulti", 'f'},
        {"CPUHyperTransport", 'f'}, {"FanCPU", 'i'}, {} };
    const Field item[] = { {"Name", 's'}, {"DevIndex", 'i'}, {"Value", 'f'}, {"MinValue", 'f'}, {"MaxValue", 'f'}, {} };

    const size_t TextLength = 1024;
    std::map<std::string, std::string> data;

    bool Has(const std::string& prefix)
    {
        auto it = data.lower_bound(prefix + ".");
        return it != data.end() && it->first.compare(0, prefix.size() + 1, prefix + ".") == 0;
    }

    std::string Indexed(const char* record, int index)
    {
        return std::string(record) + "." + std::to_string(index);
    }

    int Count(const char* record)
    {
        int n = 0;
        while (Has(Indexed(record, n)))
        {
            n++;
        }
        return n;
    }

    // UTF-8 from the file into UTF-16LE, cut to leave the terminating zero
    void PutText(char* out, std::string text)
    {
        std::memset(out, 0, TextLength);
        iconv_t cd = iconv_open("UTF-16LE", "UTF-8");
        char* in = &text[0];
        size_t inLeft = text.size(), outLeft = TextLength - 2;
        iconv(cd, &in, &inLeft, &out, &outLeft);
        iconv_close(cd);
    }

    // fills the record field by field in its packed layout; true when the file holds the record
    int Fill(void* record, const Field* fields, const std::string& prefix)
    {
        char* out = static_cast<char*>(record);
        for (const Field* f = fields; f->name; f++)
        {
            auto it = data.find(prefix + "." + f->name);
            std::string value = it == data.end() ? "" : it->second;
            if (f->kind == 's')
            {
                PutText(out, value);
                out += TextLength;
            }
            else if (f->kind == 'f')
            {
                float x = std::strtof(value.c_str(), nullptr);
                std::memcpy(out, &x, sizeof x);
                out += sizeof x;
            }
            else if (f->kind == 'p')
            {
                intptr_t x = static_cast<intptr_t>(std::strtoll(value.c_str(), nullptr, 0));
                std::memcpy(out, &x, sizeof x);
                out += sizeof x;
            }
            else
            {
                int32_t x = f->kind == 'u' ? static_cast<int32_t>(std::strtoul(value.c_str(), nullptr, 0)) : std::strtol(value.c_str(), nullptr, 0);
                std::memcpy(out, &x, sizeof x);
                out += sizeof x;
            }
        }
        return Has(prefix);
    }

    // the virtual methods in the slot order that CHardwareInfoInterface calls
    class HardwareInfo final
    {
    public:
        virtual void Exit() { delete this; }
        virtual int GetSystemOverView(void* p) { return Fill(p, overview, "overview"); }
        virtual int GetOSInfos(void* p) { return Fill(p, os, "os"); }
        virtual int GetCPUInfos(void* p) { return Fill(p, cpu, "cpu"); }
        virtual int GetMemoryInfos(void* p) { return Fill(p, memory, "memory"); }
        virtual int GetMemoryModuleInfos(int index, void* p) { return Fill(p, module, Indexed("module", index)); }
        virtual int GetDiskNumber() { return Count("disk"); }
        virtual int GetDiskInfos(int index, void* p) { return Fill(p, disk, Indexed("disk", index)); }
        virtual int GetDisplayNumber(int* count) { return *count = Count("display"); }
        virtual int GetDisplayInfos(int index, void* p, int) { return Fill(p, display, Indexed("display", index)); }
        virtual int GetMainboardInfos(void* p) { return Fill(p, mainboard, "mainboard"); }
        virtual int GetMonitorNumber() { return Count("monitor"); }
        virtual int GetMonitorInfos(int index, void* p) { return Fill(p, monitor, Indexed("monitor", index)); }
        virtual int GetNetNumber() { return Count("net"); }
        virtual int GetNetInfos(int index, void* p) { return Fill(p, net, Indexed("net", index)); }
        virtual int GetMediaNumber() { return Count("media"); }
        virtual int GetMediaInfos(int index, void* p) { return Fill(p, media, Indexed("media", index)); }
        virtual int GetSensorInfos(void* p) { return Fill(p, sensor, "sensor"); }
        // index -1 picks the first sensor of the type
        virtual int GetDevAllItemTemperature(uint32_t type, int index, void* p)
        {
            return Fill(p, item, "item." + std::to_string(type) + "." + std::to_string(index < 0 ? 0 : index));
        }
    };
}

extern "C"
{
    void* CreateHardwareInfo()
    {
        const char* path = std::getenv("HWINFOSDK_DATA");
        std::ifstream file(path ? path : "");
        if (!file)
        {
            return nullptr;
        }
        data.clear();
        for (std::string line; std::getline(file, line);)
        {
            if (!line.empty() && line.back() == '\r')
            {
                line.pop_back();
            }
            size_t eq = line.find('=');
            if (eq != std::string::npos && line[0] != '#')
            {
                data[line.substr(0, eq)] = line.substr(eq + 1);
            }
        }
        return new HardwareInfo();
    }

    void Free()
    {
        data.clear();
    }
}
