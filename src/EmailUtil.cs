/*
 * Sends one email with a file attachment over SMTP, using account settings from the application
 * config. It also writes a ReportViewer's local report to a PDF file. SendMail reads the Pass
 * setting through CryptoUtils.DecryptString, so that value must be stored in the Base64 form
 * EncryptString produces.
 */
using System;
using System.Net.Mail;
using System.Configuration;
using System.Net;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.IO;

namespace SoltaLix.Utilities
{
    public class EmailUtil
    {
        public static void SendMail(string ToMail, string Subject, string Body, string Attachment)
        {
            // The Pass, Email, Smtp and Port keys must all exist; a missing key yields null and
            // ToString throws NullReferenceException.
            string ThePassword = SoltaLix.Utilities.CryptoUtils.DecryptString(ConfigurationSettings.AppSettings["Pass"].ToString());
            string TheEmail = ConfigurationSettings.AppSettings["Email"].ToString();
            string TheSmtp = ConfigurationSettings.AppSettings["Smtp"].ToString();
            string ThePort = ConfigurationSettings.AppSettings["Port"].ToString();

            using (MailMessage MyMail = new MailMessage())
            using (SmtpClient MyClient = new SmtpClient(TheSmtp))
            using (Attachment MailAttachment = new Attachment(Attachment))
            {
                MyMail.From = new MailAddress(TheEmail);

                MyMail.To.Add(ToMail);
                MyMail.Subject = Subject;
                MyMail.Body = Body;
                MyMail.Attachments.Add(MailAttachment);

                // Port must be integer text; otherwise Convert.ToInt32 throws FormatException.
                MyClient.Port = Convert.ToInt32(ThePort);
                MyClient.Credentials = new NetworkCredential(TheEmail, ThePassword);
                MyClient.EnableSsl = true;
                MyClient.Send(MyMail);
            }
        }

        public static void ExportToPDF(ReportViewer rptView, string FileName)
        {
            FileInfo fileToDel = new FileInfo(FileName);
            if (fileToDel.Exists)
            {
                fileToDel.Delete();
            }

            Warning[] warnings;
            string[] streamIds;
            string mimeType;
            string encoding;
            string extension;

            // Renders the whole report as PDF bytes in memory; the out values are not used.
            byte[] byteViewerPdf = rptView.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamIds, out warnings);

            FileStream Fstream = File.Create(FileName);
            try
            {
                Fstream.Write(byteViewerPdf, 0, byteViewerPdf.Length);
            }
            finally
            {
                Fstream.Close();
            }
        }



    }
}
