/*
 * Plain mutable data holder with no behavior: two long identifiers, a timestamp, three nullable
 * strings and a boolean flag.
 */
using System;
using Elog.Interfaces;

namespace Elog.Classes
{
    public class Besked 
    {
        public long Id { get; set; }
        public DateTime DatoTid { get; set; }
        public string? Afsender { get; set; }
        public string? Modtager { get; set; }
        public string? BeskedTekst { get; set; }
        public bool Læst { get; set; }
        /// <summary>
        /// MessageId is a separate value from Id, and nothing here links the two.
        /// </summary>
        public long MessageId { get; set; }
    }
}
