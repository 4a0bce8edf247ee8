using Elog.Classes;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Elog
{
    /// <summary>
    /// Shared WinForms helpers for forms, grids, code/description texts, logbook mail, print and
    /// file names. Everything is static, so the colour fields below apply to every form at once.
    /// </summary>
    public class FormSupport
    {
        /// <summary>
        /// Highlight colours shared by all forms; changing a field here changes every marking made
        /// afterwards.
        /// </summary>
        public static System.Drawing.Color txFocusColor = System.Drawing.Color.PowderBlue;
        public static System.Drawing.Color txErrorColor = System.Drawing.Color.LightCoral;
        public static System.Drawing.Color txWarningColor = System.Drawing.Color.NavajoWhite;

        /// <summary>
        /// Add a timestamp to debug output
        /// </summary>
        /// <param name="t">Le message content</param>
        public static void Dp(string t) { Debug.Print(DateTime.Now.ToString() + " - " + t); }

        /// <summary>
        /// Is there a window with the given named instance "FormName" already open?
        /// </summary>
        /// <param name="FormName"></param>
        /// <returns></returns>
        public static (Form, bool opened) WindowIsOpen(string FormName)
        {
            // Matching is by Form.Name, not by type or caption. The first match is also brought to
            // front, so the call has a visible side effect.
            foreach (Form openform in Application.OpenForms)
            {
                if (openform.Name == FormName)
                {
                    openform.BringToFront();
                    return (openform, true);
                }
            }
            // No form has that name. Callers must check the flag before using the null form.
            return (null, false);
        }

        /// <summary>
        /// Setup design for all datagrids
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="ColNoToFill"></param>
        public static void SetupGridDesign(DataGridView grid, int ColNoToFill)
        {
            // Layout is suspended so that the style changes below cause a single relayout at
            // ResumeLayout.
            grid.SuspendLayout();
            grid.AllowUserToResizeRows = false;
            grid.EnableHeadersVisualStyles = false;
            grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            grid.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightSteelBlue;

            // A header height already at 25 px or more is kept. Only smaller headers are raised to
            // 25 px and set to auto-size.
            if (grid.ColumnHeadersHeight < 25)
            {
                grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                grid.ColumnHeadersHeight = 25;
            }

            grid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            // A new bold Font is created on every call.
            grid.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont, System.Drawing.FontStyle.Bold);

            // Pass -1 to leave all columns at their own size. Any other value must be a valid
            // column index, or the indexer throws.
            if (ColNoToFill > -1) grid.Columns[ColNoToFill].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;

            grid.ResumeLayout();
        }

        /// <summary>
        /// Tooltip for save button is showing "unsaved" changes
        /// </summary>
        /// <param name="btn"></param>
        public static void NotifySave(Button btn, ToolTip tip)
        {
            btn.BackColor = System.Drawing.Color.LightSalmon;
            tip.SetToolTip(btn, "Der er lavet ændringer som ikke er gemt");

            return;
        }

        /// <summary>
        /// Tooltip for save button is showing "saved"
        /// </summary>
        /// <param name="btn"></param>
        public static void NotifyClear(Button btn, ToolTip tip)
        {
            btn.BackColor = System.Drawing.SystemColors.ControlLight;
            tip.SetToolTip(btn, "");

            return;
        }

        /// <summary>
        /// Some regulatory things like Skibstype are chosen from a source data grid - set the background of the row to green if they are chosen
        /// </summary>
        /// <param name="sourceView">The source DataGridView</param>
        /// <param name="destView">The destination DataGridView</param>
        /// <param name="sourceName">Primary Key Name</param>
        /// <param name="destName">Primary Key Name</param>
        public static void MakeGreenOrNot(DataGridView sourceView, DataGridView destView, string sourceName, string destName)
        {
            // make a collection of the destination keys
            System.Collections.Generic.List<object?> dc = destView.Rows
                .OfType<DataGridViewRow>()
                .Select(i => i.Cells[destName].Value)
                .ToList();

            // Select all the rows in the source view
            sourceView.SelectAll();

            // turn off layout for durations
            sourceView.SuspendLayout();
            destView.SuspendLayout();

            // look through all source rows and check if it is in the 'dc' list (All values in dc collection that are in the source)
            foreach (DataGridViewRow row in sourceView.SelectedRows)
            {
                // List.Contains compares with object.Equals, so the two key columns must hold the
                // same type. A boxed int 5 does not match a boxed long 5.
                if (dc.Contains(row.Cells[sourceName].Value)) row.DefaultCellStyle.BackColor = System.Drawing.Color.PaleGreen;
                else row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            }

            sourceView.ResumeLayout();
            destView.ResumeLayout();

            // clear the selection
            sourceView.ClearSelection();

            return;
        }

        /// <summary>
        /// Helper for datagrid rows sort by moving a row UP
        /// </summary>
        /// <param name="gridView"></param>
        /// <returns></returns>
        public static bool MoveUp(DataGridView gridView)
        {
            // Requires at least one selected cell; with none, SelectedCells[0] throws. The row is
            // taken from the first selected cell, not from the current row.
            int numRows = gridView.Rows.Count;
            int rowIndex = gridView.SelectedCells[0].OwningRow.Index;

            // The top row cannot move up. The false result tells the caller that nothing changed.
            if (rowIndex == 0)
            {
                return false;
            }

            int columnIndex = gridView.SelectedCells[0].OwningColumn.Index;
            DataGridViewRow selectedRow = gridView.Rows[rowIndex];
            // The row is removed and reinserted, which only works on unbound grids because bound
            // rows cannot be inserted.
            gridView.Rows.Remove(selectedRow);
            gridView.Rows.Insert(rowIndex - 1, selectedRow);
            gridView.ClearSelection();
            // The selection follows the moved row and keeps the same column, so repeated clicks
            // keep moving that row.
            gridView.Rows[rowIndex - 1].Cells[columnIndex].Selected = true;

            return true;
        }

        /// <summary>
        /// Helper for datagrid rows sort by moving a row DOWN
        /// </summary>
        /// <param name="gridView"></param>
        /// <returns></returns>
        public static bool MoveDown(DataGridView gridView)
        {
            int numRows = gridView.Rows.Count;
            // Same preconditions as MoveUp. Rows.Count also counts the new-row placeholder when
            // AllowUserToAddRows is on.
            int rowIndex = gridView.SelectedCells[0].OwningRow.Index;

            if (rowIndex == numRows - 1)
            {
                return false;
            }

            int columnIndex = gridView.SelectedCells[0].OwningColumn.Index;

            DataGridViewRow selectedRow = gridView.Rows[rowIndex];
            gridView.Rows.Remove(selectedRow);
            gridView.Rows.Insert(rowIndex + 1, selectedRow);
            gridView.ClearSelection();
            gridView.Rows[rowIndex + 1].Cells[columnIndex].Selected = true;

            return true;
        }

        /// <summary>
        /// Check if the form has been shrunken to less than allowed size
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="OriginalWidth"></param>
        public static void CheckMinimumFormSize(Form frm, int OriginalWidth)
        {
            frm.Width = OriginalWidth;

            if (frm.Height < 575)
            {
                frm.Height = 575;
            }

            // Pumps pending window messages so the new size is applied before the caller
            // continues.
            Application.DoEvents();

            return;
        }

        /// <summary>
        /// Helper for painting grid so cells can grow and wrap lines
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="e"></param>
        public static void Grid_CellPainting(DataGridView dgv, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells (RowIndex -1) and empty cells fall through to default painting.
            if (e.Value == null || e.RowIndex < 0) return;

            SizeF txSize = e.Graphics.MeasureString(e.Value.ToString(), dgv.Font);

            // Text that fits on one line is left to the default painter, so narrow cells keep
            // their normal alignment and borders.
            if (txSize.Width > dgv.Columns[e.ColumnIndex].Width)
            {
                using (Brush gridBrush = new SolidBrush(dgv.GridColor), backColorBrush = new SolidBrush(e.CellStyle.BackColor))
                {
                    using (Pen gridLinePen = new Pen(gridBrush))
                    {
                        // Erase the cell.
                        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                        // Draw the grid lines (only the bottom line).
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);

                        // Draw the text content of the cell, ignoring alignment.
                        e.Graphics.DrawString(e.Value.ToString(), dgv.Font, Brushes.Black, e.CellBounds, StringFormat.GenericDefault);

                        // Height is one line height times the number of column widths the text
                        // spans. For example, text 250 px wide in a 100 px column with a 15 px
                        // line gives 15 * ceil(2.5) = 45 px.
                        dgv.Rows[e.RowIndex].Height = (int)(txSize.Height * Math.Ceiling(txSize.Width / dgv.Columns[e.ColumnIndex].Width));

                        // Stop the painting of the cell.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// First letter up on all input fields
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string FirstUpperAll(string input)
        {
            // Splits on spaces only and drops empty entries, so runs of spaces collapse. For
            // example, "  ole   hansen " becomes "Ole Hansen". Tabs and line breaks do not split
            // words.
            StringBuilder sb = new StringBuilder();
            string tpx = "";

            // Null and empty input both give an empty string rather than an exception.
            if (String.IsNullOrEmpty(input)) return String.Empty;

            string[] words = input.Split(" ", StringSplitOptions.RemoveEmptyEntries);
            foreach (string word in words)
            {
                tpx = FirstUpper(word);
                sb.Append(tpx + " ");
            }
            tpx = sb.ToString().Trim();
            return tpx;
        }

        /// <summary>
        /// First letter up
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string FirstUpper(string input)
        {
            // Only the first character is changed and the rest is kept as typed, so "mcDONALD"
            // becomes "McDONALD". ToUpper follows the current culture. Null input throws.
            string tmp = "";
            tmp = input;
            if (tmp.Length > 0)
            {
                tmp = input.Substring(0, 1).ToUpper() + input.Substring(1);
            }
            return tmp;
        }

        /// <summary>
        /// Get the assembly information
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyVersion()
        {
            return $"{Assembly.GetExecutingAssembly().GetName().Version.ToString()}";  // the client's own (Elog), also when another program hosts it
        }

        /// <summary>
        /// Code Description formatter - the format used in this app is : code - description
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Description"></param>
        /// <returns></returns>
        public static string CodeDescriptionFormatter(string Code, string Description)
        {
            // Pairs with GetCodeFromCodeDescription and GetDecriptionFromCodeDescription. For
            // example, "123" and "Torsk" give "123 - Torsk", which splits back into "123" and
            // "Torsk".
            return $"{Code} - {Description}";
        }

        /// <summary>
        /// Extract code from a code description combobox
        /// </summary>
        /// <param name="CodeDescription"></param>
        /// <returns></returns>
        public static string GetCodeFromCodeDescription(string CodeDescription)
        {
            string tmp = "";
            if (CodeDescription.Length > 0)
            {
                // A separator at position 0 (empty code) is not treated as a separator, and the
                // whole trimmed text is returned. Text without a separator is returned whole,
                // since it is taken to be a bare code.
                if (CodeDescription.IndexOf(" - ") > 0)
                {
                    tmp = CodeDescription.Substring(0, CodeDescription.IndexOf(" - ")).Trim();
                }
                else
                {
                    tmp = CodeDescription.Trim();
                }
            }
            return tmp;
        }

        /// <summary>
        /// Extract description from a code description combobox
        /// </summary>
        /// <param name="CodeDescription"></param>
        /// <returns></returns>
        public static string GetDecriptionFromCodeDescription(string CodeDescription)
        {
            string tmp = "";
            if (CodeDescription.Length > 0)
            {
                if (CodeDescription.IndexOf(" - ") > 0)
                {
                    tmp = CodeDescription.Substring(CodeDescription.IndexOf(" - ") + " - ".Length).Trim();
                }
                else
                {
                    tmp = CodeDescription.Trim();
                }
            }
            return tmp;
        }

        /// <summary>
        /// Code Description formatter - the format used in this app is : description  (code)
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Description"></param>
        /// <returns></returns>
        public static string CodeDescriptionFormatter2(string Code, string Description)
        {
            // There are two spaces before the parenthesis, and both parsers below look for exactly
            // "  (". For example, "COD" and "Torsk" give "Torsk  (COD)".
            return $"{Description}  ({Code})";
        }

        /// <summary>
        /// Extract code from a code description combobox
        /// </summary>
        /// <param name="CodeDescription"></param>
        /// <returns></returns>
        public static string GetCodeFromCodeDescription2(string CodeDescription)
        {
            Dp(CodeDescription);
            string tmp = "";
            if (CodeDescription.Length > 0)
            {
                if (CodeDescription.IndexOf("  (") > 0)
                {
                    // The code starts 3 characters after the marker and runs to the next ")". For
                    // "Torsk  (COD)", the start is 8 and the length is 3, giving "COD". With no
                    // closing ")", the length is negative and Substring throws.
                    int Startpos = CodeDescription.IndexOf("  (") + 3;
                    int Len = CodeDescription.IndexOf(")", Startpos) - Startpos;
                    tmp = CodeDescription.Substring(Startpos, Len).Trim();
                }
            }
            return tmp;
        }

        /// <summary>
        /// Extract description from a code description combobox
        /// </summary>
        /// <param name="CodeDescription"></param>
        /// <returns></returns>
        public static string GetDescriptionFromCodeDescription2(string CodeDescription)
        {
            string tmp = "";
            if (CodeDescription.Length > 0)
            {
                if (CodeDescription.IndexOf("  (") > 0)
                {
                    int Len = CodeDescription.IndexOf("  (");
                    tmp = CodeDescription.Substring(0, Len).Trim();
                }
            }
            return tmp;
        }

        /// <summary>
        /// Clear the tooltips of all cells in a row of a datagrid
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="row"></param>
        public static void ClearGridTooltip(DataGridView dgv, int row)
        {
            // Throws if row is outside the grid's row range.
            foreach (DataGridViewCell c in dgv.Rows[row].Cells)
            {
                c.ToolTipText = "";
            }
            return;
        }

        /// <summary>
        /// Find label for a control, so error messages can be set for both
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="ctl"></param>
        /// <returns></returns>
        public static Label GetLabelForField(Form frm, Control ctl)
        {
            Label lbl = null;
            int pos = ctl.TabIndex;

            foreach (Control c in ctl.Parent.Controls)
            {
                if (c.TabIndex == pos - 1)
                {
                    if (c is Label)
                    {
                        lbl = (Label)c;
                        break;
                    }
                }
            }
            return lbl;
        }

        /// <summary>
        /// Clear warning color and tooltip for a control
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="ctl"></param>
        /// <param name="tt"></param>
        public static void ClearWarning(Form frm, Control ctl, ToolTip tt)
        {
            // A null control is ignored, so callers can pass an optional field's label (such as
            // GetLabelForField's result) without checking it first.
            if (ctl != null)
            {
                // The colour is reset to the parent's colour rather than the control's default, so
                // the control blends with its container.
                ctl.BackColor = ctl.Parent.BackColor;
                tt.SetToolTip(ctl, "");
            }
        }

        /// <summary>
        /// Mark a control with a warning such as empty fields
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="ctl"></param>
        /// <param name="tt"></param>
        /// <param name="Msg"></param>
        public static void SetWarning(Form frm, Control ctl, ToolTip tt, string Msg)
        {
            if (ctl != null)
            {
                ctl.BackColor = System.Drawing.Color.Yellow;
                tt.SetToolTip(ctl, "");
            }
        }

        /// <summary>
        /// Clear error color and tooltip for a control
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="ctl"></param>
        /// <param name="tt"></param>
        public static void ClearError(Form frm, Control ctl, ToolTip tt)
        {
            if (ctl != null)
            {
                // Only the grid's DefaultCellStyle is reset. Per-cell styles set by SetError or
                // SetCellError take precedence over it, so ClearGridRowError is needed to remove
                // those.
                if (ctl is DataGridView) (ctl as DataGridView).DefaultCellStyle.BackColor = ctl.Parent.BackColor;
                else ctl.BackColor = ctl.Parent.BackColor;
                tt.SetToolTip(ctl, "");
            }
        }

        /// <summary>
        /// Mark a single grid cell as error
        /// </summary>
        /// <param name="cell"></param>
        public static void setErrorSpecifik(DataGridViewCell cell)
        {
            cell.Style.BackColor = txErrorColor;
        }

        /// <summary>
        /// Mark a control as error - for a datagrid the first empty cell is marked
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="ctl"></param>
        /// <param name="tt"></param>
        /// <param name="Msg"></param>
        public static void SetError(Form frm, Control ctl, ToolTip tt, string Msg)
        {
            if (ctl != null)
            {
                // A grid gets no overall colour. Only its first empty cell is marked, so the user
                // sees where input is missing.
                if (ctl is DataGridView)
                {
                    DataGridView dgv = ctl as DataGridView;
                    setErrorSpec(dgv);
                }
                else ctl.BackColor = txErrorColor;

                tt.SetToolTip(ctl, "");
            }
        }

        /// <summary>
        /// Mark a grid row as error
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="dr"></param>
        /// <param name="tt"></param>
        /// <param name="Msg"></param>
        public static void SetErrorForDgvRow(Form frm, DataGridViewRow dr, ToolTip tt, string Msg)
        {
            if (dr != null)
            {
                dr.DefaultCellStyle.BackColor = txErrorColor;
            }
        }

        /// <summary>
        /// Helper
        /// </summary>
        /// <param name="dgv"></param>
        private static void setErrorSpec(DataGridView dgv)
        {
            // Scans row by row, left to right, and stops at the first cell with a null or empty
            // value. If no cell is empty, nothing is marked.
            foreach (DataGridViewRow r in dgv.Rows)
            {
                foreach (DataGridViewCell c in r.Cells)
                {
                    if (c.Value == null || c.Value.ToString() == "")
                    {
                        c.Style.BackColor = txErrorColor;
                        return;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Set a grid cell error
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="row"></param>
        /// <param name="cell"></param>
        public static void SetCellError(DataGridView dgv, int row, int cell)
        {
            // Marks one cell by row and column index. Both must be in range, or the indexer
            // throws.
            dgv.Rows[row].Cells[cell].Style.BackColor = txErrorColor;
        }

        /// <summary>
        /// Mark the first cell in a grid row as error
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="row"></param>
        public static void SetGridRowError(DataGridView dgv, int row)
        {
            dgv.Rows[row].Cells[0].Style.BackColor = txErrorColor;
        }

        /// <summary>
        /// Clear error color in all grid cells
        /// </summary>
        /// <param name="dgv"></param>
        public static void ClearGridRowError(DataGridView dgv)
        {
            // Every cell is set to white, not to the parent colour, which also overrides any row
            // default style. An empty grid is left untouched.
            if (dgv.Rows.Count > 0)
            {
                for (int j = 0; j < dgv.Rows.Count; j++)
                {
                    for (int i = 0; i < dgv.Columns.Count; i++)
                    {

                        dgv.Rows[j].Cells[i].Style.BackColor = System.Drawing.Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Collect new comment text and store for xml
        /// </summary>
        public static string CommentToXML(string text)
        {
            string tmp = "";
            tmp = text.Trim().Replace("\r\n", "¤");

            // filer indlæses direkte i logbog xml document, der må ikke være store/mindre end tegn i teksten
            tmp = tmp.Replace("<", "");
            tmp = tmp.Replace(">", "");
            return tmp;
        }

        /// <summary>
        /// Prepare comment text for print/view
        /// </summary>
        public static string CommentFromXML(string text)
        {
            string tmp = "";
            // Reverses CommentToXML. A "¤" typed by the user also turns into a line break here.
            tmp = text.Replace("¤", "\r\n");
            return tmp;
        }

        /// <summary>
        /// Send Email
        /// </summary>
        public static void SendEmail()
        {
            // Mail is only offered when currentlogbook.xml exists in the current logbook folder.
            // Otherwise the user gets a notice and nothing is written.
            if (File.Exists(Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml")))
            {
                try
                {
                    XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

                    // The vessel identification and master name come from the Departure record
                    // with the highest sequence number.
                    XElement root = LogbookXmlHelper.GetRecordWithHighestSeqNo("Departure");

                    XElement lb = LogbookXmlHelper.Connect(null);
                    string pageNo = lb.Descendants(ns + "UncefactTripId").ToString();

                    var vesselList = root.Descendants(ns + "Departure").Descendants(ns + "Vessel");

                    // First() throws if the trip id, vessel identification or master element is
                    // missing. The catch below turns that into the same warning as a mail failure.
                    string invoiceNo = lb.Descendants(ns + "UncefactTripId").First().Value.ToString();
                    string vesselID = vesselList.Descendants(ns + "VisibleIdentification").First().Value.ToString();
                    string vesselMaster = root.Descendants(ns + "Master").First().Value.ToString();

                    string Msg = "";
                    string Sbj = $"Logbog {invoiceNo} fra {vesselID}";
                    string tmpx = "";
                    Msg = $"Hej{Environment.NewLine}{Environment.NewLine}";
                    Msg = Msg + $"Her vedhæftet logbog {invoiceNo}{Environment.NewLine}{Environment.NewLine}";
                    Msg = Msg + $"Med venlig hilsen{Environment.NewLine}";
                    Msg = Msg + $"{vesselMaster}{Environment.NewLine}";
                    Msg = Msg + $"{vesselID}";
                    tmpx = Msg;


                    string logbook = "";
                    LogbookPrintHelper printLogBook = new LogbookPrintHelper();
                    logbook = printLogBook.CreateLogbook("DNK", "currentlogbook.xml");
                    // The HTML print is rewritten on every call, overwriting the previous file,
                    // and is then attached to the mail popup.
                    File.WriteAllText(Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.html"), logbook);
                    MAPI Mail = new MAPI();
                    Mail.AddAttachment(Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.html"));
                    Mail.SendMailPopup(Sbj, tmpx);
                }
                catch (Exception)
                {
                    // Every failure, whether in XML, file writing or MAPI, ends up in this one
                    // message. The exception details are not kept.
                    MessageBox.Show("Der er opstået en fejl i forsøg på at starte mailprogram", "Fejl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Der er ingen aktiv logbog at sende", "Bemærk", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// View Logbook Print 
        /// </summary>
        public static Process LogbookWebBrowser = new Process();
        /// <summary>
        /// Writes the print to logbog.htm in the data folder and opens it with the shell's default
        /// handler. Any browser process started by an earlier call is killed first.
        /// </summary>
        public static void VisLogbogsPrint(string logbog)
        {
            File.WriteAllText(Path.Combine(FolderInfo.DataFolder, "logbog.htm"), logbog);

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = Path.Combine(FolderInfo.DataFolder, "logbog.htm");
            startInfo.UseShellExecute = true;

            try
            {
                if (LogbookWebBrowser != null)
                {
                    // The initial Process has an empty FileName and was never started, so no kill
                    // is attempted.
                    if (LogbookWebBrowser.StartInfo.FileName != "")
                    {
                        if (LogbookWebBrowser.Id != 0)
                        {
                            // Kill(true) also ends child processes of the earlier browser.
                            LogbookWebBrowser.Kill(true);
                            LogbookWebBrowser = null;
                        }
                    }
                }
            }
            catch
            {
                ;
            }
            // With shell execute, Start can return null when an existing process handles the file.
            // The null check above then skips the kill on the next call.
            LogbookWebBrowser = Process.Start(startInfo);
        }

        /// <summary>
        /// GetFinalDeliveryLogbookFilename
        /// </summary>
        /// <returns></returns>
        public static string GetFinalDeliveryLogbookFilename(string PageNo)
        {
            // The name is "finishedlogbook--" + the time as yyyy-MM-dd-HH-mm + "--" + PageNo +
            // ".xml". The time is precise to the minute, so two calls for the same page within one
            // minute give the same name.
            string tmpx = "finishedlogbook--" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm", new CultureInfo("da-DK")) + "--" + PageNo + ".xml";
            return tmpx;
        }

        /// <summary>
        /// GetLogbookAndLandingDraftFilename
        /// </summary>
        /// <returns></returns>
        public static string GetLogbookAndLandingDraftFilename(string InputFilename)
        {
            string tmpx = "";
            // Anything before the marker, such as a folder path, is dropped. The check is pos > 0,
            // so a bare file name or a name without the marker is used as given.
            int pos = InputFilename.IndexOf("finishedlogbook--");
            if (pos > 0) tmpx = InputFilename.Substring(pos); else tmpx = InputFilename;
            // Turns a finished-logbook name into the matching draft name while keeping its time
            // stamp and page number.
            tmpx = tmpx.Replace("finishedlogbook--", "logbookandlandingdraft--");
            return tmpx;
        }

        /// <summary>
        /// GetLogbookAndLandingAcknolowkedFilename
        /// </summary>
        /// <returns></returns>
        public static string GetLogbookAndLandingAcknolowkedFilename(string InputFilename)
        {
            string tmpx = "";
            // Same rule as the draft name: any prefix before the marker is dropped, and the draft
            // marker is replaced by the acknowledged one.
            int pos = InputFilename.IndexOf("logbookandlandingdraft--");
            if (pos > 0) tmpx = InputFilename.Substring(pos); else tmpx = InputFilename;
            tmpx = tmpx.Replace("logbookandlandingdraft--", "logbookandlandingacknowledged--");
            return tmpx;
        }
    }
}
