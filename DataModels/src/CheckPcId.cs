/*
 * Wraps a single PC id string in the checkPcId property, which the constructor sets.
 */
namespace DataModels
{
    public class CheckPcId
    {
        public string checkPcId { get; set; }

        public CheckPcId(string pcid)
        {
            checkPcId = pcid;
        }
    }
}
