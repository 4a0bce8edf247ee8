/*
 * Shows an RTF help page in a single help window, or brings an already open help window to the
 * front.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Elog.Classes;

namespace Elog
{
    public class HelpSupport
    {
        /// <summary>
        /// When the window is already open only Focus is called, so HelpPage is ignored and the
        /// shown page is left as it was.
        /// </summary>
        public static void LoadHelp(string HelpPage)
        {
            (Form frmHelp, bool open) = FormSupport.WindowIsOpen("frmHelp");

            if (!open)
            {
                Elog.frmHelp frmHelp2 = new Elog.frmHelp();

                frmHelp2.rtfHelp.Tag = HelpPage;
                frmHelp2.rtfHelp.ReadOnly = false;

                // This is the page we want
                try
                {
                    String file = Path.Combine(FolderInfo.HelpFolder, HelpPage + ".rtf");

                    if (File.Exists(file))
                        frmHelp2.rtfHelp.LoadFile(file);
                    else
                    {
                        frmHelp2.rtfHelp.ForeColor = Color.Red;
                        frmHelp2.rtfHelp.Text = "Hjælp ikke fundet til emnet " + HelpPage; 
                    }


                }
                catch (Exception)
                {
                    // Any exception while loading shows the same red message as a missing file.
                    frmHelp2.rtfHelp.ForeColor = Color.Red;
                    frmHelp2.rtfHelp.Text = "Hjælp ikke fundet til emnet " + HelpPage;
                }

                frmHelp2.rtfHelp.ReadOnly = true;
                frmHelp2.Show();
            }
            else
            {
                ((Form)frmHelp).Focus();
            }
        }
    }
}
