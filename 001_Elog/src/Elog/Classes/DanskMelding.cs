/*
 * Mutable data holder implementing IDanskMelding, with no behavior: three integers, Id, Sortering
 * and SorteringMT, plus eleven nullable strings, including XmlTagName.
 */
using Elog.Interfaces;

namespace Elog.Classes
{
    public class DanskMelding : IDanskMelding
    {
        public int Id { get; set; }
        public string? MeldingsType { get; set; }
        public string? FiskeriType {  get; set; }
        /// <summary>
        /// Box here is a string property, not an instance of the Box class.
        /// </summary>
        public string? Box { get; set; }
        public int Sortering { get; set; }
        public string? Krav { get; set; }
        public string? Info { get; set; }
        public string? TidsKrav { get; set; }
        public string? TidsKravsBox { get; set; }
        public int SorteringMT { get; set; }
        /// <summary>
        /// KodeMelding and KodeFiskeri are plain strings, and nothing links them to MeldingsType or
        /// FiskeriType.
        /// </summary>
        public string? KodeMelding { get; set; }
        public string? KodeFiskeri { get; set; }
        public string? XmlTagName { get; set; }
        public string? BoxOverskrift { get; set; }
    }
}
