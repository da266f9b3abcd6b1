// Stand-in for the XSL-FO formatting engine (a renderer, not rebuilt here): its setting types and a
// plain formatter that makes one page for each fo:page-sequence, holding the text of its fo:flow,
// and writes those pages as a small PDF or SVG document.
namespace XfoEngine
{
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using XfoInterface;

	// An error code carries its level in its top four bits; see Module1.getErrorLevelByErrorCode.
	internal enum XfoIfErrorLevel
	{
		NoError = 0,
		Information = 1,
		Warning = 2,
		Recoverable = 3,
		Fatal = 4
	}

	// The settings below are held as the values the caller sets; the stand-in reads none of them.
	internal enum XfoErrorStreamType
	{
	}

	internal class PDFSettings
	{
		// The value is the minor number of the PDF header's version 1.x.
		internal enum PDFVERSION
		{
			PDF13 = 3,
			PDF14 = 4,
			PDF15 = 5,
			PDF16 = 6,
			PDF17 = 7
		}

		internal enum ENCRYPTLEVEL
		{
		}

		internal enum PRINTALLOW
		{
		}

		internal enum IMAGECOMPRESSION
		{
		}

		internal enum RGBCONVERSION
		{
		}

		internal enum EMBEDALLFONT
		{
		}

		internal enum IMAGEDOWNSAMPLING
		{
		}

		internal enum MONOCHROMECOMPRESSION
		{
		}
	}

	internal class SVGSettings
	{
		internal enum SVGVERSION
		{
		}

		internal enum IMAGECONVERSION
		{
		}

		internal enum IMAGEPROCTYPE
		{
		}
	}

	internal class INXSettings
	{
		internal enum OUTPUTMODE
		{
		}
	}

	internal class MIFSettings
	{
		internal enum OUTPUTMODE
		{
		}

		internal enum IMAGEPROCMODE
		{
		}
	}

	internal class Formatter
	{
		internal enum FormatterType
		{
			None,
			Flow,
			FlowNoBP,
			Flow2Pass,
			PostScript
		}

		internal const ushort WARN_NO_FLOW = 0x2001;
		internal const ushort ERR_NOT_WELLFORMED = 0x4001;
		internal const ushort ERR_UNKNOWN_DEVICE = 0x4002;

		private static readonly string[] s_units = { "pt", "mm", "cm", "in", "pc", "px" };
		private static readonly float[] s_points = { 1f, 72f / 25.4f, 72f / 2.54f, 72f, 12f, 0.75f };
		private static readonly Encoding s_latin1 = Encoding.GetEncoding("ISO-8859-1");

		// Records the error as the last one and tells whether it ends the render.
		private unsafe static bool report(XfoIfObject* obj, ushort code, string msg)
		{
			obj->m_errorLevel = Module1.getErrorLevelByErrorCode(code);
			obj->m_errorCode = code;
			byte[] bytes = Encoding.UTF8.GetBytes(msg);
			int n = Math.Min(bytes.Length, XfoIfObject.MessageSize - 1);
			Marshal.Copy(bytes, 0, (IntPtr)obj->m_errorMessage, n);
			obj->m_errorMessage[n] = 0;
			return obj->m_errorLevel >= obj->m_options.ExitLevel;
		}

		// A length such as "210mm" in points; an absent or unreadable one gives the A4 default.
		private static float length(XmlElement master, string name, float auto)
		{
			// XSL-FO also allows other length forms, such as em units, signs and expressions. This
			// stub matches only an unsigned number followed by one of the six listed units, so any
			// other form falls back to the A4 default.
			Match m = Regex.Match(master == null ? "" : master.GetAttribute(name), @"^\s*(\d*\.?\d+)\s*(pt|mm|cm|in|pc|px)\s*$");
			if (!m.Success)
			{
				return auto;
			}
			return float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * s_points[Array.IndexOf(s_units, m.Groups[2].Value)];
		}

		internal unsafe static bool format(XfoDotNetIfObject* pObj, Stream inStream, Stream outStream, string outDevice)
		{
			XfoIfObject* obj = (XfoIfObject*)pObj;
			obj->m_errorLevel = XfoIfErrorLevel.NoError;
			obj->m_errorCode = 0;
			obj->m_errorMessage[0] = 0;
			obj->m_formattedPages = 0;
			bool svg = outDevice == "@SVG";
			if (!svg && outDevice != "@PDF")
			{
				report(obj, ERR_UNKNOWN_DEVICE, "The output device " + outDevice + " is not supported.");
				return false;
			}
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(inStream);
			}
			catch (XmlException e)
			{
				report(obj, ERR_NOT_WELLFORMED, e.Message);
				return false;
			}
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("fo", "http://www.w3.org/1999/XSL/Format");
			List<byte[]> pages = new List<byte[]>();
			List<float> sizes = new List<float>();
			float top = 0, maxWidth = 0;
			int pageNo = 0;
			foreach (XmlElement seq in doc.SelectNodes("/fo:root/fo:page-sequence", ns))
			{
				XmlElement master = null;
				// In XSL-FO, a master-reference may also name a fo:page-sequence-master. This stub
				// looks only among simple page masters, so such a reference leaves master null and
				// the page gets the A4 size.
				foreach (XmlElement m in doc.SelectNodes("/fo:root/fo:layout-master-set/fo:simple-page-master", ns))
				{
					if (m.GetAttribute("master-name") == seq.GetAttribute("master-reference"))
					{
						master = m;
					}
				}
				float width = length(master, "page-width", 595.28f), height = length(master, "page-height", 841.89f);
				XmlNode flow = seq.SelectSingleNode("fo:flow", ns);
				if (flow == null && report(obj, WARN_NO_FLOW, "fo:page-sequence " + (pageNo + 1) + " has no fo:flow."))
				{
					return false;
				}
				List<string> lines = new List<string>();
				if (flow != null)
				{
					// XSL-FO renders all of a flow's text. This stub keeps only blocks that have
					// no nested block, so text sitting directly in an outer block beside a nested
					// one is dropped. Each kept block becomes one unwrapped line.
					foreach (XmlNode block in flow.SelectNodes(".//fo:block[not(.//fo:block)]", ns))
					{
						lines.Add(Regex.Replace(block.InnerText, @"\s+", " ").Trim());
					}
				}
				pageNo++;
				obj->m_formattedPages++;
				if (obj->m_onFormatPage != null)
				{
					obj->m_onFormatPage(pObj, pageNo);
				}
				int start = obj->m_options.StartPage, end = obj->m_options.EndPage;
				if ((start <= 0 || pageNo >= start) && (end <= 0 || pageNo <= end))
				{
					StringBuilder page = new StringBuilder();
					if (svg)
					{
						page.Append(FormattableString.Invariant($"<svg y=\"{top}\" width=\"{width}\" height=\"{height}\">"));
						for (int i = 0; i < lines.Count; i++)
						{
							page.Append(FormattableString.Invariant($"<text x=\"72\" y=\"{72 + 14 * i}\" font-family=\"Helvetica\" font-size=\"12\">{SecurityElement.Escape(lines[i])}</text>"));
						}
						page.Append("</svg>\n");
					}
					else
					{
						page.Append(FormattableString.Invariant($"BT /F1 12 Tf 14 TL 72 {height - 58} Td"));
						foreach (string line in lines)
						{
							page.Append(" (" + line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '");
						}
						page.Append(" ET");
					}
					byte[] bytes = (svg ? Encoding.UTF8 : s_latin1).GetBytes(page.ToString());
					if (obj->m_onRenderPage != null)
					{
						fixed (byte* p = bytes)
						{
							obj->m_onRenderPage(pObj, pageNo, (sbyte*)p, (uint)bytes.Length, width, height);
						}
					}
					pages.Add(bytes);
					sizes.Add(width);
					sizes.Add(height);
					top += height;
					maxWidth = Math.Max(maxWidth, width);
				}
			}
			if (svg)
			{
				byte[] head = Encoding.UTF8.GetBytes(FormattableString.Invariant($"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{maxWidth}\" height=\"{top}\">\n"));
				outStream.Write(head, 0, head.Length);
				foreach (byte[] page in pages)
				{
					outStream.Write(page, 0, page.Length);
				}
				outStream.Write(Encoding.UTF8.GetBytes("</svg>\n"), 0, 7);
			}
			else
			{
				writePdf(outStream, (int)obj->m_options.PdfVersion, pages, sizes);
			}
			obj->m_totalVolumeCount = 1;
			obj->m_outputVolumeCount = 1;
			return true;
		}

		// Objects: 1 catalog, 2 page tree, 3 font, then a page and its contents for each page.
		private static void writePdf(Stream outStream, int version, List<byte[]> pages, List<float> sizes)
		{
			MemoryStream pdf = new MemoryStream();
			List<long> offsets = new List<long>();
			Action<string> write = text =>
			{
				byte[] bytes = s_latin1.GetBytes(text);
				pdf.Write(bytes, 0, bytes.Length);
			};
			Action<string> obj = text =>
			{
				offsets.Add(pdf.Position);
				write(offsets.Count + " 0 obj\n" + text + "\nendobj\n");
			};
			write("%PDF-1." + version + "\n");
			StringBuilder kids = new StringBuilder();
			for (int i = 0; i < pages.Count; i++)
			{
				kids.Append(4 + 2 * i).Append(" 0 R ");
			}
			obj("<< /Type /Catalog /Pages 2 0 R >>");
			obj("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
			obj("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
			for (int i = 0; i < pages.Count; i++)
			{
				obj(FormattableString.Invariant($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {sizes[2 * i]} {sizes[2 * i + 1]}] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * i} 0 R >>"));
				offsets.Add(pdf.Position);
				write(offsets.Count + " 0 obj\n<< /Length " + pages[i].Length + " >>\nstream\n");
				pdf.Write(pages[i], 0, pages[i].Length);
				write("\nendstream\nendobj\n");
			}
			long xref = pdf.Position;
			write("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
			foreach (long offset in offsets)
			{
				write(offset.ToString("D10") + " 00000 n \n");
			}
			write("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			pdf.WriteTo(outStream);
		}
	}
}
