/*
 * Settable IOptions record of settings: three boolean behaviour flags, the RemUrl and RemPort
 * strings, and a RemSendLogbookNo flag.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class Options : IOptions
{
    public int Id { get; set; }
    public bool TextSelection { get; set; }
    public bool SelectPositionFromDateTime { get; set; }
    public bool AdjustDateTimeFromPosition { get; set; }
    public string RemUrl { get; set; }
    public string RemPort { get; set; }
    public bool RemSendLogbookNo { get; set; }
}
