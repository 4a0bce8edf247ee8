/*
 * Settable record that ties a parameter and its unit to an FAO code, with integer MinValue and
 * MaxValue bounds.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class RedskabParameter : IRedskabParameter
{
    public int Id { get; set; }
    public string FAOKode { get; set; }
    public string Parameter { get; set; }
    public string Enhed { get; set; }
    public int MinValue { get; set; }
    public int MaxValue { get; set; }
}
