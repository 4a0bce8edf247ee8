namespace Elog;

// The error list a form shows beside itself when its input can't be saved. The form makes one with
// itself as owner, adds an error per fault (with the field or rule it concerns, where there is one)
// and clears and closes it before the next try.
public partial class PopupError : Form
{
    private readonly Form _owner;

    public PopupError(Form owner)
    {
        InitializeComponent();
        _owner = owner;
        Owner = owner;
        owner.FormClosed += (s, e) => Dispose();
    }

    // The popup doesn't take the focus from the field the user is correcting.
    protected override bool ShowWithoutActivation => true;

    public void AddError(string msg)
    {
        AddError(msg, "");
    }

    public void AddError(string msg, string domain)
    {
        lstErrors.Items.Add(string.IsNullOrEmpty(domain) ? msg : domain + ": " + msg);
        Left = _owner.Right;
        Top = _owner.Top;
        if (!Visible)
            Show(_owner);
    }

    public void ClearClose()
    {
        lstErrors.Items.Clear();
        Hide();
    }

    // Closed (its X, or the form's Close) it is cleared and hidden as ClearClose does, so the form can add to it again;
    // it goes with the form.
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        base.OnFormClosing(e);
        if (e.CloseReason != CloseReason.UserClosing) return;
        e.Cancel = true;
        ClearClose();
    }
}
