/*
 * Settable message record with text, expiry time, background colour and an Expired flag that
 * starts false.
 */
using System.Drawing;

namespace Elog.Classes;
public class ToastMsg
{
    public int id { get; set; }
    public string Text { get; set; } = string.Empty;
    public DateTime Expires { get; set; }
    public Color BgColor { get; set; }
    public bool Expired { get; set; } = false;
}
