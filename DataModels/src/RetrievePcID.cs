/*
 * Pairs a PC id with an organization id. An instance can be built empty and filled through the
 * setters, or set in one constructor call.
 */
namespace DataModels
{
    public class RetrievePcid
    {
        public string pcid { get; set; }

        public string orgid { get; set; }

        public RetrievePcid()
        {

        }

        public RetrievePcid(string pcid, string orgid)
        {
            this.pcid = pcid;
            this.orgid = orgid;
        }
    }
}
