/*
 * Implements IDiscardTyper: an integer Id with nullable Kode and Beskrivelse.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class DiscardTyper : IDiscardTyper
{
    public int Id { get; set; }
    public string? Kode { get; set; }
    public string? Beskrivelse { get; set; }
}
