using System;

namespace HWInfoSDKDll
{
    /// <summary>
    /// Temperatures and fan speeds from the hardware SDK, for the client's screen and state
    /// reports.
    /// </summary>
    public class DriverLifeHelper
    {
        private readonly CHardwareInfoInterface hardware = new CHardwareInfoInterface();
        private bool started;

        /// <summary>
        /// Starts the SDK and throws nothing; when it could not start, GetAllTemperatureAndFrep
        /// throws.
        /// </summary>
        public DriverLifeHelper()
        {
            try
            {
                started = hardware.Init();
            }
            catch (Exception)
            {
                started = false;
            }
        }

        /// <summary>
        /// Each reading as a number in text: the temperatures of the sensor record, the first
        /// disk's, and the fans read by index (0 the CPU's, 1 the graphics card's).
        /// </summary>
        public void GetAllTemperatureAndFrep(ref string gpuTemp, ref string cpuTemp, ref string hdd0Temp, ref string cpuFanRpm, ref string gpuFanRpm, ref string mbTemp)
        {
            if (!started)
            {
                throw new InvalidOperationException("The hardware SDK could not be started");
            }
            SensorInfo sensor = new SensorInfo();
            hardware.GetSensorInfos(ref sensor);
            gpuTemp = sensor.fTemperatureGPU.ToString();
            cpuTemp = sensor.fTemperatureCPU.ToString();
            mbTemp = sensor.fTemperatureMainboard.ToString();
            hdd0Temp = Item(HANDWARETYPE.TEMP_HDD, 0);
            cpuFanRpm = Item(HANDWARETYPE.TEMP_CPUFAN, 0);
            gpuFanRpm = Item(HANDWARETYPE.TEMP_CPUFAN, 1);
        }

        private string Item(HANDWARETYPE type, int index)
        {
            TemperatureItemInfo item = new TemperatureItemInfo();
            hardware.GetDevAllItemTemperature(type, ref item, index);
            return item.fValue.ToString();
        }

        /// <summary>
        /// Frees the SDK's data and releases its instance.
        /// </summary>
        public void UnInit()
        {
            if (started)
            {
                started = false;
                hardware.UnInit();
                hardware.Exit();
            }
        }
    }
}
