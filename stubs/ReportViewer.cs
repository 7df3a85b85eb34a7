// Stand-in for the Microsoft report viewer control (Microsoft.Reporting.WinForms), which no
// package serves here and whose renderer is not rebuilt: LocalReport.Render gives a minimal valid
// one-page PDF, whatever the report. Only the members that src/ uses.
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : Control
    {
        private readonly LocalReport localReport = new LocalReport();

        public LocalReport LocalReport
        {
            get { return localReport; }
        }
    }

    public class LocalReport
    {
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];

            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>"
            };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            StringBuilder xref = new StringBuilder("xref\n0 4\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Length; i++)
            {
                xref.AppendFormat("{0:D10} 00000 n \n", pdf.Length);
                pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]);
            }
            int xrefOffset = pdf.Length;
            pdf.Append(xref).AppendFormat("trailer\n<< /Size 4 /Root 1 0 R >>\nstartxref\n{0}\n%%EOF\n", xrefOffset);
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }

    public class Warning
    {
    }
}
