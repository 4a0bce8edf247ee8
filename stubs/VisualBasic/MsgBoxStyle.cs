// Stands in for Microsoft.VisualBasic.dll (Microsoft.VisualBasic.MsgBoxStyle), which Debian's Mono lacks:
// the message styles the client's toasts take, with Visual Basic's values. Only the members the client names.
namespace Microsoft.VisualBasic
{
    public enum MsgBoxStyle
    {
        Critical = 16,
        Exclamation = 48,
        Information = 64,
    }
}
