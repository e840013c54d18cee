/*
 * Holds one receipt for a Windows printer driver and draws it onto a page. Each setter stores its
 * value and raises PropertyChanged through the base class. DriverPrintHandle, attached to a
 * PrintDocument's PrintPage event, works down a single page: head logo, each PrnTicketInfo line,
 * an optional bill-number barcode, then the end logo. A running y coordinate passes from step to
 * step, and DrawLogo returns the next y, so a missing logo takes up no space.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace Models.PrintModels
{
    /// <summary>
    /// A receipt sent to a Windows printer driver: its lines, logos and bill-number barcode.
    /// DriverPrintHandle draws it on the page of a PrintDocument.
    /// </summary>
    [Serializable]
    public class PrnSendDrvInfo : NotificationObject
    {
        private string m_HeadLogoUrl;
        public string HeadLogoUrl
        {
            get { return m_HeadLogoUrl; }
            set { m_HeadLogoUrl = value; this.RaisePropertyChanged("HeadLogoUrl"); }
        }

        private string m_EndLogoUrl;
        public string EndLogoUrl
        {
            get { return m_EndLogoUrl; }
            set { m_EndLogoUrl = value; this.RaisePropertyChanged("EndLogoUrl"); }
        }

        private string m_ReceiptLength;
        /// <summary>Receipt width in characters (PrnWordWidth).</summary>
        public string ReceiptLength
        {
            get { return m_ReceiptLength; }
            set { m_ReceiptLength = value; this.RaisePropertyChanged("ReceiptLength"); }
        }

        private int m_ReceiptType;
        public int ReceiptType
        {
            get { return m_ReceiptType; }
            set { m_ReceiptType = value; this.RaisePropertyChanged("ReceiptType"); }
        }

        private bool m_bPrnBillNoBarCode;
        public bool bPrnBillNoBarCode
        {
            get { return m_bPrnBillNoBarCode; }
            set { m_bPrnBillNoBarCode = value; this.RaisePropertyChanged("bPrnBillNoBarCode"); }
        }

        private string m_sPrnBillNo;
        public string sPrnBillNo
        {
            get { return m_sPrnBillNo; }
            set { m_sPrnBillNo = value; this.RaisePropertyChanged("sPrnBillNo"); }
        }

        /// <summary>
        /// Starts as an empty list, so DriverPrintHandle can loop over it before any setter has
        /// replaced it.
        /// </summary>
        private List<PrnTicketInfo> m_PrnTicketInfoList = new List<PrnTicketInfo>();
        public List<PrnTicketInfo> PrnTicketInfoList
        {
            get { return m_PrnTicketInfoList; }
            set { m_PrnTicketInfoList = value; this.RaisePropertyChanged("PrnTicketInfoList"); }
        }

        /// <summary>
        /// PrintPage handler: head logo, every line in its font (size = font number, bold when
        /// iSolid is 1, underlined when iUnderLine is 1, taller by iHeigtTimes), the bill-number
        /// barcode, then the end logo, from the top of the page down.
        /// </summary>
        public void DriverPrintHandle(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Margins are in hundredths of an inch. A left margin of 20 or less is used as it is;
            // anything larger falls back to 5. For example, the usual 100 gives x = 5.
            float x = e.PageSettings.Margins.Left > 20 ? 5 : e.PageSettings.Margins.Left;
            float y = 5;
            // Page width minus the same gap on both sides; it is used only to cap how wide a logo
            // may be drawn.
            float width = e.PageBounds.Width - 2 * x;
            y = DrawLogo(g, HeadLogoUrl, x, y, width);
            foreach (PrnTicketInfo line in PrnTicketInfoList)
            {
                // The font number is the point size. A missing, zero or negative number gives 8
                // points.
                float size = line.iPrnFontNo.HasValue && line.iPrnFontNo.Value > 0 ? line.iPrnFontNo.Value : 8;
                if (line.iHeigtTimes.HasValue && line.iHeigtTimes.Value > 0)
                {
                    // Multiplies the whole font, so the text grows wider as well as taller. For
                    // example, font 10 with iHeigtTimes 1 gives 20 points, and with 2 gives 30.
                    size = size * (1 + line.iHeigtTimes.Value);
                }
                FontStyle style = FontStyle.Regular;
                if (line.iSolid == 1) style |= FontStyle.Bold;
                if (line.iUnderLine == 1) style |= FontStyle.Underline;
                // A new font is made for each line and disposed right after the line is drawn,
                // because the size and style can differ from line to line.
                using (Font font = new Font("宋体", size, style, GraphicsUnit.Point))
                {
                    g.DrawString(line.sPrnLineStr ?? "", font, Brushes.Black, x, y);
                    // Moves down by the font's line height, so the next line starts under this one
                    // without overlapping.
                    y += font.GetHeight(g);
                }
            }
            // The barcode needs both the flag and a non-empty bill number. It is drawn at its
            // natural pixel size, 5 below the text, and y moves on by its height plus 10, leaving
            // 5 above and 5 below.
            if (bPrnBillNoBarCode && !string.IsNullOrEmpty(sPrnBillNo))
            {
                using (Image bar = PrnMakeBarCode.GeneratorBar(sPrnBillNo))
                {
                    g.DrawImage(bar, x, y + 5, bar.Width, bar.Height);
                    y += bar.Height + 10;
                }
            }
            // The y returned here is not needed, because nothing is drawn after the end logo.
            DrawLogo(g, EndLogoUrl, x, y, width);
            // Every print job is a single page.
            e.HasMorePages = false;
        }

        private static float DrawLogo(Graphics g, string path, float x, float y, float width)
        {
            // A blank path or a file that does not exist leaves y unchanged, so a missing logo
            // leaves no gap.
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return y;
            }
            using (Image img = Image.FromFile(path))
            {
                // Wide images are shrunk to the available width with their aspect ratio kept;
                // narrower ones keep their own size. For example, a 600x200 image with width 280
                // gives w = 280 and h ≈ 93.3, and the next y is y + 98.3.
                float w = Math.Min(img.Width, width);
                float h = img.Height * w / img.Width;
                g.DrawImage(img, x, y, w, h);
                return y + h + 5;
            }
        }
    }
}
