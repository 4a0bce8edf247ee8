// Stand-in for the Simple MAPI mail client (MAPISendMail in mapi32.dll, Windows only) that
// FormSupport.SendEmail opens with the logbook attached: instead of popping up the mail program it
// writes the mail, with its attachments, as an .eml file into $ELOG_MAIL_FOLDER (by default the
// folder "mail" below the working directory), where any mail program can open it.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Elog
{
    public class MAPI
    {
        readonly List<string> attachments = new List<string>();

        public void AddAttachment(string strAttachmentFileName) => attachments.Add(strAttachmentFileName);

        /// <summary>Writes the mail; returns the .eml file's path.</summary>
        public string SendMailPopup(string strSubject, string strBody)
        {
            string folder = Environment.GetEnvironmentVariable("ELOG_MAIL_FOLDER");
            folder = string.IsNullOrEmpty(folder) ? Path.Combine(Directory.GetCurrentDirectory(), "mail") : folder;
            Directory.CreateDirectory(folder);
            string boundary = "elog-" + Guid.NewGuid().ToString("N");
            var eml = new StringBuilder();
            eml.Append("X-Unsent: 1\r\nSubject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(strSubject)) + "?=\r\n");
            eml.Append("MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
            eml.Append("--" + boundary + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n");
            eml.Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(strBody), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
            foreach (string file in attachments)
            {
                eml.Append("--" + boundary + "\r\nContent-Type: application/octet-stream; name=\"" + Path.GetFileName(file) + "\"\r\n");
                eml.Append("Content-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"" + Path.GetFileName(file) + "\"\r\n\r\n");
                // A missing attachment file throws here, whereas Simple MAPI's MAPISendMail
                // reports it by returning an error code instead of throwing.
                eml.Append(Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
            }
            eml.Append("--" + boundary + "--\r\n");
            string path = Path.Combine(folder, "mail-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml");
            File.WriteAllText(path, eml.ToString());
            return path;
        }
    }
}
