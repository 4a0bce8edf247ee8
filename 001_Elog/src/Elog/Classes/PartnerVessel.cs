/*
 * Settable IpartnerVessel record: an integer id and five identifying strings, including Nation,
 * Navn and IRCS.
 */
using Elog.Interfaces;

namespace Elog.Classes
{
    public class PartnerVessel : IpartnerVessel 
    {
        public int Id { get; set; }
        public string FtjID { get; set; }
        public string Nation { get; set; }
        public string Navn { get; set; }
        public string IRCS { get; set; }
        public string EUIdent { get; set; }
    }
}
