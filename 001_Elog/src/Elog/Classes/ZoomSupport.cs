/*
 * Scales a form and every nested control by a percentage that RegBaseSupport returns, and can undo
 * this by copying sizes from a second form. Zoom stores that percentage in the shared ZoomFactor
 * field, which both NewValue overloads multiply by. ResetZoom walks both control trees in
 * parallel, matching each control to its counterpart by Name.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Elog.Classes
{
	public class ZoomSupport
	{
		private float ZoomFactor = 1.1f;
		// Forms --------------------------------------------------------------
		public void Zoom(Form frm)
		{
			if (frm != null)
			{
				var regSupport = new Elog.Classes.RegBaseSupport();
				var zoomPercent = regSupport.GetZoomFactor();
				// A percent of 125 gives 1.25, so a 400-pixel-high form becomes 500.
				ZoomFactor = (float)zoomPercent / 100;
				frm.Height = NewValue(frm.Height);
				frm.Width = NewValue(frm.Width);
				ZoomControls(frm);
			}
		}

		private void ZoomControls(Control c)
		{
			foreach (Control ctl in c.Controls)
			{
				float adjust = 1.1f;
				// Under any zoom other than 1, fonts grow slightly less than the layout: size 10
				// at 1.25 becomes 10 × 1.25 × 0.95 = 11.875.
				if (ZoomFactor != 1)
					adjust = 0.95f;
				else
					adjust = 1f;
				Font oFont = new Font(ctl.Font.FontFamily, NewValue(ctl.Font.Size) * adjust);
				ctl.Left = NewValue(ctl.Left);
				ctl.Top = NewValue(ctl.Top);
				ctl.Height = NewValue(ctl.Height);
				ctl.Width = NewValue(ctl.Width);

				if (ctl.HasChildren)
				{
					ZoomControls(ctl);
				}
				ctl.Font = oFont;
			}
		}

		public void ResetZoom(Form thisform, Form originalform)
		{
			thisform.Height = originalform.Height;
			thisform.Width = originalform.Width;
			ResetControls(thisform, originalform);
		}

		private void ResetControls(Control c, Control oc)
		{
			for (int i = 0; i < c.Controls.Count; i++)
			{
				FormSupport.Dp(string.Format("{0}, {1} = {2} ", i.ToString(), c.Controls[i].Name, oc.Controls[c.Controls[i].Name].Name));
				// The counterpart is found by Name, not by index.
				c.Controls[i].Left = oc.Controls[c.Controls[i].Name].Left;
				c.Controls[i].Top = oc.Controls[c.Controls[i].Name].Top;
				c.Controls[i].Height = oc.Controls[c.Controls[i].Name].Height;
				c.Controls[i].Width = oc.Controls[c.Controls[i].Name].Width;
				c.Controls[i].Font = new Font(c.Controls[i].Font.FontFamily, oc.Controls[c.Controls[i].Name].Font.Size);
				if (c.Controls[i].HasChildren)
				{
					ResetControls(c.Controls[i], oc.Controls[c.Controls[i].Name]);
				}
			}
		}

		private int NewValue(int OriginalValue)
		{
			float f = OriginalValue;
			f *= ZoomFactor;
			// The cast truncates, so 33 × 1.1 = 36.3 becomes 36.
			return (int)f;
		}

		private float NewValue(float OriginalValue)
		{
			float f = 0f;
			f = OriginalValue * ZoomFactor;
			return f;
		}
	}
}
