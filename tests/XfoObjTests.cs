/*
 * xUnit tests that drive XfoObj end to end. Fo builds small XSL-FO documents, and In wraps text as
 * a UTF-8 stream. Render feeds that stream to XfoObj.Render and decodes the output bytes, and
 * PageCount counts PDF page objects. The tests check that options read back as set and that Clear
 * restores their defaults, and that the stream, XmlDocument and XmlTextReader inputs give
 * identical output. Other tests cover stylesheet selection for non-FO input, format and render
 * page events, engine errors raised as XfoException, the ExitLevel warning threshold and the page
 * range.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using XfoDotNetCtl;
using Xunit;

public class XfoObjTests
{
	/// <summary>
	/// Turns each list/item into its own page-sequence whose block holds the item text, so List
	/// gives two pages, Apples then Pears; one test rewrites the select to prefix each text with
	/// "PI ".
	/// </summary>
	const string Stylesheet = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform' xmlns:fo='http://www.w3.org/1999/XSL/Format'>"
		+ "<xsl:template match='/'><fo:root><xsl:for-each select='list/item'><fo:page-sequence master-reference='p'><fo:flow><fo:block>"
		+ "<xsl:value-of select='.'/></fo:block></fo:flow></fo:page-sequence></xsl:for-each></fo:root></xsl:template></xsl:stylesheet>";
	const string List = "<list><item>Apples</item><item>Pears</item></list>";

	// An XSL-FO document with a page-sequence for each text; a null text gives one without fo:flow.
	static string Fo(params string[] texts)
	{
		// Letter size, 8.5in by 11in, is 612 by 792 points at 72 points per inch; the MediaBox and
		// render-event assertions check those numbers.
		StringBuilder fo = new StringBuilder("<fo:root xmlns:fo='http://www.w3.org/1999/XSL/Format'><fo:layout-master-set>"
			+ "<fo:simple-page-master master-name='letter' page-width='8.5in' page-height='11in'/></fo:layout-master-set>");
		foreach (string text in texts)
		{
			fo.Append("<fo:page-sequence master-reference='letter'>");
			// A null text leaves the page-sequence empty; Fo(null, "b") is how the ExitLevel test
			// provokes warning 0x2001.
			fo.Append(text == null ? "" : "<fo:flow><fo:block>" + text + "</fo:block></fo:flow>");
			fo.Append("</fo:page-sequence>");
		}
		return fo.Append("</fo:root>").ToString();
	}

	static Stream In(string text)
	{
		return new MemoryStream(Encoding.UTF8.GetBytes(text));
	}

	static string Render(XfoObj xfo, string input, string device = "@PDF")
	{
		MemoryStream output = new MemoryStream();
		xfo.Render(In(input), output, device);
		// ISO-8859-1 maps each byte to exactly one char, so binary PDF bytes survive the decode
		// and string comparisons are byte-exact.
		return Encoding.GetEncoding("ISO-8859-1").GetString(output.ToArray());
	}

	static int PageCount(string pdf)
	{
		// The trailing space keeps "/Type /Pages" from matching, so each page object counts once.
		return Regex.Matches(pdf, @"/Type /Page ").Count;
	}

	[Fact]
	public void CreatesAndDisposesAnObject()
	{
		XfoObj.Initialize();
		XfoObj xfo = new XfoObj();
		xfo.Dispose();
		// A second Dispose must not throw.
		xfo.Dispose();
		// Left undisposed on purpose; GC.Collect and WaitForPendingFinalizers make its finalizer
		// run before Terminate.
		new XfoObj();
		GC.Collect();
		GC.WaitForPendingFinalizers();
		XfoObj.Terminate();
	}

	[Fact]
	public void EngineHoldsTheOptionsAndClearRestoresThem()
	{
		using (XfoObj xfo = new XfoObj())
		{
			xfo.PdfVersion = 6;
			xfo.PdfNoPrinting = true;
			xfo.SvgSingleFileMaxPages = 7;
			xfo.ErrorStreamType = 1;
			Assert.Equal(new object[] { 6, true, 7, 1 }, new object[] { xfo.PdfVersion, xfo.PdfNoPrinting, xfo.SvgSingleFileMaxPages, xfo.ErrorStreamType });
			// PdfVersion 6 shows up in the header as 1.6.
			Assert.StartsWith("%PDF-1.6\n", Render(xfo, Fo("a")));
			xfo.Clear();
			xfo.ClearFontAlias();
			xfo.ClearXSLTParam();
			// After Clear the defaults are PdfVersion 5, false, 0, 0 and ExitLevel 3, and the next
			// header reads 1.5.
			Assert.Equal(new object[] { 5, false, 0, 0, 3 }, new object[] { xfo.PdfVersion, xfo.PdfNoPrinting, xfo.SvgSingleFileMaxPages, xfo.ErrorStreamType, xfo.ExitLevel });
			Assert.StartsWith("%PDF-1.5\n", Render(xfo, Fo("a")));
		}
	}

	[Fact]
	public void FormatterTypeMapsItsInts()
	{
		using (XfoObj xfo = new XfoObj())
		{
			for (int type = 0; type <= 4; type++)
			{
				xfo.FormatterType = type;
				Assert.Equal(type, xfo.FormatterType);
			}
			// A value outside 0 to 4 reads back as 0.
			xfo.FormatterType = 9;
			Assert.Equal(0, xfo.FormatterType);
		}
	}

	[Fact]
	public void RendersFoToPdfFromEachInputForm()
	{
		using (XfoObj xfo = new XfoObj())
		{
			string fo = Fo("Hello (one)", "Two");
			MemoryStream fromDocument = new MemoryStream(), fromReader = new MemoryStream();
			XmlDocument document = new XmlDocument();
			document.LoadXml(fo);
			xfo.Render(document, fromDocument);
			xfo.Render(new XmlTextReader(In(fo)), fromReader);
			string pdf = Render(xfo, fo);
			Assert.Equal(2, PageCount(pdf));
			Assert.Contains("/MediaBox [0 0 612 792]", pdf);
			// PDF string literals escape parentheses, so "Hello (one)" is written as (Hello
			// \(one\)).
			Assert.Contains("(Hello \\(one\\)) '", pdf);
			Assert.Contains("(Two) '", pdf);
			Assert.EndsWith("%%EOF\n", pdf);
			// All three input forms must yield the same bytes as the stream form.
			Assert.Equal(pdf, Encoding.GetEncoding("ISO-8859-1").GetString(fromDocument.ToArray()));
			Assert.Equal(pdf, Encoding.GetEncoding("ISO-8859-1").GetString(fromReader.ToArray()));
			// FormattedPages reports the last render, here two page-sequences giving 2 pages.
			Assert.Equal(2, xfo.FormattedPages);
		}
	}

	[Fact]
	public void RendersFoToANamedDevice()
	{
		using (XfoObj xfo = new XfoObj())
		{
			MemoryStream fromDocument = new MemoryStream(), fromReader = new MemoryStream();
			XmlDocument document = new XmlDocument();
			document.LoadXml(Fo("a &amp; b"));
			xfo.Render(document, fromDocument, "@SVG");
			xfo.Render(new XmlTextReader(In(Fo("a &amp; b"))), fromReader, "@SVG");
			string svg = Render(xfo, Fo("a &amp; b"), "@SVG");
			Assert.Contains(">a &amp; b</text>", svg);
			// The SVG output parses as XML with an svg root, and the ampersand stays escaped in
			// the text.
			Assert.Equal("svg", new XmlDocument { InnerXml = svg }.DocumentElement.Name);
			// SVG output is compared as UTF-8, unlike the ISO-8859-1 decode used for PDF.
			Assert.Equal(svg, Encoding.UTF8.GetString(fromDocument.ToArray()));
			Assert.Equal(svg, Encoding.UTF8.GetString(fromReader.ToArray()));
		}
	}

	[Fact]
	public void RendersXmlWithAnXsltStylesheet()
	{
		using (XfoObj xfo = new XfoObj())
		{
			MemoryStream pdf = new MemoryStream(), svg = new MemoryStream();
			// This overload takes the XML and the XSLT as separate streams.
			xfo.Render(In(List), In(Stylesheet), pdf);
			xfo.Render(In(List), In(Stylesheet), svg, "@SVG");
			Assert.Contains("(Pears) '", Encoding.UTF8.GetString(pdf.ToArray()));
			Assert.Contains(">Apples</text>", Encoding.UTF8.GetString(svg.ToArray()));
		}
	}

	[Fact]
	public void NonFoInputTakesItsStylesheetFromTheDomElseTheInstructionElseFails()
	{
		string path = Path.Combine(Path.GetTempPath(), "xfo-tests-list.xsl");
		File.WriteAllText(path, Stylesheet.Replace("select='.'", "select=\"concat('PI ', .)\""));
		string withInstruction = "<?xml-stylesheet type='text/xsl' href='" + new Uri(path).AbsoluteUri + "'?>" + List;
		using (XfoObj xfo = new XfoObj())
		{
			// With no DOM stylesheet, the xml-stylesheet instruction is followed, so the text
			// carries the "PI " prefix.
			Assert.Contains("(PI Apples) '", Render(xfo, withInstruction));
			// Without an instruction or a stylesheet, the render fails with level 4 and code
			// 0x4F01.
			XfoException e = Assert.Throws<XfoException>(() => Render(xfo, List));
			Assert.Equal(new object[] { 4, 0x4F01, "XSL Stylesheet is not given." }, new object[] { e.ErrorLevel, e.ErrorCode, e.Message });
			XmlDocument stylesheet = new XmlDocument();
			stylesheet.LoadXml(Stylesheet);
			xfo.XmlDomStylesheet = stylesheet;
			// Once XmlDomStylesheet is set, it wins over the instruction: the text shows no "PI "
			// prefix.
			Assert.Contains("(Apples) '", Render(xfo, withInstruction));
		}
		File.Delete(path);
	}

	[Fact]
	public void RaisesPageEvents()
	{
		List<string> events = new List<string>();
		using (XfoObj xfo = new XfoObj())
		{
			xfo.OnFormatPage += page =>
			{
				events.Add("format " + page);
				return 0;
			};
			xfo.OnRenderPage += (page, bytes, width, height) =>
			{
				// The render event receives the page number, a stream of that page's content and
				// the page width and height in points.
				events.Add("render " + page + " " + width + "x" + height + " " + new StreamReader(bytes).ReadToEnd());
				return 0;
			};
			Render(xfo, Fo("one", "two"));
		}
		// Events interleave per page, formatting page 1, rendering it, then page 2; each content
		// stream sets the font and draws the text at 72, 734.
		Assert.Equal(new[] { "format 1", "render 1 612x792 BT /F1 12 Tf 14 TL 72 734 Td (one) ' ET", "format 2", "render 2 612x792 BT /F1 12 Tf 14 TL 72 734 Td (two) ' ET" }, events);
	}

	[Fact]
	public void EngineErrorEndsTheRenderWithXfoException()
	{
		using (XfoObj xfo = new XfoObj())
		{
			// An unclosed fo:root is a level 4 error 0x4001 whose message names the line, and the
			// error stays readable on xfo after the throw.
			XfoException e = Assert.Throws<XfoException>(() => Render(xfo, "<fo:root xmlns:fo='http://www.w3.org/1999/XSL/Format'>"));
			Assert.Equal(new object[] { 4, 0x4001 }, new object[] { e.ErrorLevel, e.ErrorCode });
			Assert.Contains("Line 1", e.Message);
			Assert.Equal(new object[] { 4, 0x4001 }, new object[] { xfo.ErrorLevel, xfo.ErrorCode });
			// An unknown device name fails with 0x4002.
			e = Assert.Throws<XfoException>(() => Render(xfo, Fo("a"), "@XYZ"));
			Assert.Equal(new object[] { 4, 0x4002, "The output device @XYZ is not supported." }, new object[] { e.ErrorLevel, e.ErrorCode, e.Message });
		}
	}

	[Fact]
	public void ExitLevelLetsAWarningThroughOrEndsTheRender()
	{
		using (XfoObj xfo = new XfoObj())
		{
			// Under the default ExitLevel 3, a level 2 warning does not stop the render: both
			// pages are written, and the warning is still recorded.
			Assert.Equal(2, PageCount(Render(xfo, Fo(null, "b"))));
			Assert.Equal(new object[] { 2, 0x2001, 2 }, new object[] { xfo.ErrorLevel, xfo.ErrorCode, xfo.FormattedPages });
			// Lowering ExitLevel to 2 makes the same warning end the render with an exception.
			xfo.ExitLevel = 2;
			XfoException e = Assert.Throws<XfoException>(() => Render(xfo, Fo(null, "b")));
			Assert.Equal(new object[] { 2, 0x2001, "fo:page-sequence 1 has no fo:flow." }, new object[] { e.ErrorLevel, e.ErrorCode, e.Message });
		}
	}

	[Fact]
	public void PageRangeChoosesThePagesWrittenAndRendered()
	{
		List<int> rendered = new List<int>();
		using (XfoObj xfo = new XfoObj())
		{
			xfo.OnRenderPage += (page, bytes, width, height) =>
			{
				rendered.Add(page);
				return 0;
			};
			xfo.StartPage = 2;
			xfo.EndPage = 2;
			string pdf = Render(xfo, Fo("one", "two", "three"));
			// Only page 2 is written and rendered, yet FormattedPages is 3, because every page is
			// still formatted.
			Assert.Equal(new object[] { 1, 3 }, new object[] { PageCount(pdf), xfo.FormattedPages });
			Assert.Contains("(two)", pdf);
			Assert.DoesNotContain("(three)", pdf);
			// EndPage 0 with StartPage 2 runs from page 2 to the end, so this render adds events 2
			// and 3 to the earlier 2.
			xfo.EndPage = 0;
			Render(xfo, Fo("one", "two", "three"));
		}
		Assert.Equal(new[] { 2, 2, 3 }, rendered);
	}

	[Fact]
	public void NullHelpers()
	{
		// isNullOrEmpty is true for null and "", while isNull is true only for null.
		Assert.Equal(new[] { true, true, false }, new[] { XfoObj.isNullOrEmpty(null), XfoObj.isNullOrEmpty(""), XfoObj.isNullOrEmpty("a") });
		Assert.Equal(new[] { true, false }, new[] { XfoObj.isNull(null), XfoObj.isNull("") });
	}
}
