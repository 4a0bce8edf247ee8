/*
 * Implements IFarvande with an integer Id and Sortering and three nullable string fields.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class Farvande : IFarvande
{
    public int Id { get; set; }
    public string? Kode { get; set; }
    public string? Navn { get; set; }
    public string? Type { get; set; }
    public int Sortering { get; set; }
}
