/*
 * Carries one process string, stored in pcProgress from the pcProcess argument, alongside
 * PcBaseDTO's time and PC id.
 */
using DataModels;

namespace DataModel
{
    public class ProcessesItem: PcBaseDTO
    {
        public string pcProgress { get; set; }

        public ProcessesItem(string pcDatetime, string pcId, string pcProcess):base(pcDatetime,pcId) {
            pcProgress = pcProcess;
        }
    }
}
