/*
 * Mutable record: id, FAO code and TilstandsKode, implementing IArtTilst.
 */
using Elog.Interfaces;

namespace Elog.Classes;

public class ArtTilst : IArtTilst
{
    public int Id { get; set; }
    public string FAOKode { get; set; }
    public string TilstandsKode { get; set; }
}
