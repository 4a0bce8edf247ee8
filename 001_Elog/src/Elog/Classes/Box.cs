/*
 * Mutable data holder implementing IBox: an integer Id and two nullable strings.
 */
using Elog.Interfaces;

namespace Elog.Classes
{
    public class Box : IBox
    {
        public int Id { get; set; }
        public string? Kode { get; set; }
        public string? Tekst { get; set; }
    }
}
