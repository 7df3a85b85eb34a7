/*
 * Runs the mail and PDF-export helpers end to end. Each mail test starts a local SMTP server
 * script with a chosen password and a Maildir folder, then sends through the helper and stops the
 * server. It then checks that the attachment file was released and what landed in the folder's new
 * subfolder. The export test renders a report over an existing file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace SoltaLix.Utilities.Tests
{
    public class MailTests
    {
        private static string NewPath()
        {
            // Each call gives a fresh name under the temp folder, so tests do not share files.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        }

        // Starts stubs/smtp_server.py on the port of App.config with the given password; the
        // server stops when its standard input is closed.
        private static Process StartServer(string password, string maildir)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs up from the test output folder until a parent holds the server script.
            // TrimEnd makes GetDirectoryName drop a whole folder instead of only a trailing slash.
            while (!File.Exists(Path.Combine(dir, "stubs", "smtp_server.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            // Passes the port, the sender address, the password and the mail folder as arguments.
            // Standard input and output are redirected so the test can wait for the ready line and
            // later stop the server.
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Join(" ", "stubs/smtp_server.py 2525 sender@example.test", password, maildir))
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // Blocks until the server prints ready, so the send cannot race its startup.
            Assert.Equal("ready", server.StandardOutput.ReadLine());
            // Lets a TLS connection to the local server pass certificate validation whatever
            // certificate it presents.
            ServicePointManager.ServerCertificateValidationCallback = delegate { return true; };
            return server;
        }

        private static void Stop(Process server)
        {
            server.StandardInput.Close();
            server.WaitForExit(10000);
        }

        [Fact]
        public void SendMailDeliversTheMessageWithItsAttachment()
        {
            string maildir = NewPath();
            string attachment = NewPath() + ".txt";
            File.WriteAllText(attachment, "invoice 42");
            Process server = StartServer("secret", maildir);
            try
            {
                EmailUtil.SendMail("buyer@example.test", "Your invoice", "Please find it attached.", attachment);
            }
            finally
            {
                Stop(server);
            }
            // SendMail has let go of the attachment.
            File.Open(attachment, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();

            // Maildir keeps each delivered message as its own file in new, and exactly one must be
            // there.
            string[] messages = Directory.GetFiles(Path.Combine(maildir, "new"));
            Assert.Single(messages);
            string message = File.ReadAllText(messages[0]);
            Assert.Contains("To: buyer@example.test", message);
            Assert.Contains("Subject: Your invoice", message);
            Assert.Contains("Please find it attached.", message);
            Assert.Contains(Path.GetFileName(attachment), message);
            // The attachment's bytes must appear Base64-encoded in the message.
            Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("invoice 42")), message);
        }

        [Fact]
        public void SendMailWithAWrongPasswordThrowsAndDeliversNothing()
        {
            string maildir = NewPath();
            string attachment = NewPath();
            File.WriteAllText(attachment, "x");
            // The server is started with a password other than the one the successful test used,
            // so the helper's login is refused.
            Process server = StartServer("other", maildir);
            try
            {
                Assert.ThrowsAny<Exception>(() => EmailUtil.SendMail("buyer@example.test", "Hi", "Body", attachment));
            }
            finally
            {
                Stop(server);
            }
            // Even after the failure, the helper must have released the attachment, and nothing
            // may be delivered.
            File.Open(attachment, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
            Assert.Empty(Directory.GetFiles(Path.Combine(maildir, "new")));
        }

        [Fact]
        public void ExportToPDFReplacesTheFileWithTheRenderedReport()
        {
            string file = NewPath() + ".pdf";
            // The rendered PDF must replace this text entirely: the file has to start with the PDF
            // header and end with the %%EOF line.
            File.WriteAllText(file, "an older and much longer export that must not survive");
            EmailUtil.ExportToPDF(new ReportViewer(), file);
            string pdf = File.ReadAllText(file);
            Assert.StartsWith("%PDF-", pdf);
            Assert.EndsWith("%%EOF\n", pdf);
        }
    }
}
