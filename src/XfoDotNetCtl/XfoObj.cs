/*
 * XfoObj wraps a native formatter object. The constructor creates it, writes a weak GCHandle to
 * this instance at byte offset 1004, and registers two static Module1 callbacks that route back to
 * raise_OnFormatPage and raise_OnRenderPage. Most properties forward to Module1 getter and setter
 * pairs on m_pIfObj, casting ints to and from engine enums. Every Render overload ends in
 * Render(Stream, Stream, string). That overload buffers the input, transforms it when its root is
 * not fo:root, passes the streams by GCHandle in an XFDotNetStreamController to the native render,
 * and turns a false result into XfoException. Dispose or the finalizer frees the handle and the
 * native object through releaseObject, which nulls the pointer.
 */
namespace XfoDotNetCtl
{
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using XfoEngine;

	public partial class XfoObj: IDisposable
	{
		/// <summary>
		/// The handle is weak, so the native object does not keep this instance alive; Render calls
		/// GC.KeepAlive for that reason.
		/// </summary>
		public XfoObj()
		{
			unsafe
			{
				// The native object has to exist before the handle can be written into its memory
				// below.
				m_pIfObj = Module1.createIfObject();
				// The page callbacks find this object through the GCHandle at offset 1004.
				*(int*)((byte*)m_pIfObj + 1004) = GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Weak)).ToInt32();
				// Module1.OnFormatPageCallback and OnRenderPageCallback read the handle at offset
				// 1004 to find this instance and then call its raise methods.
				Module1.setOnFormatPage(m_pIfObj, &Module1.OnFormatPageCallback);
				Module1.setOnRenderPage(m_pIfObj, &Module1.OnRenderPageCallback);
			}
		}

		/// <summary>
		/// The handle is freed before the native object is destroyed because the handle value is
		/// stored inside that object. Setting m_pIfObj to null makes a second call do nothing, so
		/// Dispose followed by the finalizer releases once.
		/// </summary>
		private void releaseObject()
		{
			unsafe
			{
				if (m_pIfObj != null)
				{
					GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)m_pIfObj + 1004))).Free();
					Module1.ReleaseIfObject(m_pIfObj);
					m_pIfObj = null;
				}
			}
		}

		private void destroyObject()
		{
			releaseObject();
		}

		/// <summary>
		/// Initialize and Terminate have empty bodies, so calling them has no effect.
		/// </summary>
		static public void Initialize()
		{}

		static public void Terminate()
		{}

		/// <summary>
		/// Returns true for null or "". String == compares values, so a null str causes no
		/// exception.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		static public bool isNullOrEmpty(string str) 
		{
			return str == "" || str == null || str == String.Empty ? true : false ;
		}
	
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		static public bool isNull(Object obj) 
		{
			return obj == null ? true : false ;
		}

		/// <summary>
		/// The engine enum is mapped to fixed ints: None 0, Flow 1, FlowNoBP 2, Flow2Pass 3,
		/// PostScript 4. Any other engine value reads as 0.
		/// </summary>
		public int FormatterType
		{
			get
			{
				int formatterType = 0;
				unsafe
				{
					Formatter.FormatterType id = Module1.getFormatterType(m_pIfObj);
					if ( id == Formatter.FormatterType.None )
					{
						formatterType = 0;
					}
					else if ( id == Formatter.FormatterType.Flow )
					{
						formatterType = 1;
					}
					else if ( id == Formatter.FormatterType.FlowNoBP )
					{
						formatterType = 2;
					}
					else if ( id == Formatter.FormatterType.Flow2Pass )
					{
						formatterType = 3;
					}
					else if ( id == Formatter.FormatterType.PostScript )
					{
						formatterType = 4;
					}
				}
				return formatterType;
			}

			// Values outside 0 to 4 fall back to None, so setting 7 and reading it back gives 0.
			set
			{
				unsafe
				{
					Formatter.FormatterType id;

					if ( value == 0 )
					{
						id = Formatter.FormatterType.None;
					}
					else if ( value == 1 )
					{
						id = Formatter.FormatterType.Flow;
					}
					else if ( value == 2 )
					{
						id = Formatter.FormatterType.FlowNoBP;
					}
					else if ( value == 3 )
					{
						id = Formatter.FormatterType.Flow2Pass;
					}
					else if ( value == 4 )
					{
						id = Formatter.FormatterType.PostScript;
					}
					else
					{
						id = Formatter.FormatterType.None;
					}
					 Module1.setFormatterType(m_pIfObj, id);
				}
			}
		}

		public int OptionFileCount
		{
			get
			{ 
				unsafe
				{
					 return Module1.getOptionFileCount(m_pIfObj);
				}
			}
		}
		
		/// <summary>
		/// Render reads ErrorLevel and ErrorCode after a failed native render to build its
		/// XfoException.
		/// </summary>
		public int ErrorLevel
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getErrorLevel(m_pIfObj);
				}
			}
		}

		public int ErrorCode
		{
			get
			{ 
				unsafe
				{
					 return Module1.getErrorCode(m_pIfObj);
				}
			}
		}
		
		/// <summary>
		/// The int is cast to XfoIfErrorLevel with no range check, so any value reaches the engine
		/// unchanged.
		/// </summary>
		public int ExitLevel
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getExitLevel(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setExitLevel(m_pIfObj, (XfoIfErrorLevel)value);
				}
			}
		}

		/// <summary>
		/// StartPage and EndPage are passed through unchanged; no check here that StartPage is not
		/// greater than EndPage.
		/// </summary>
		public int StartPage
		{
			get
			{ 
				unsafe
				{
					 return Module1.getStartPage(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setStartPage(m_pIfObj, value);
				}
			}
		}

		public int EndPage
		{
			get
			{ 
				unsafe
				{
					 return Module1.getEndPage(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setEndPage(m_pIfObj, value);
				}
			}
		}

		public bool PdfNoPrinting
		{
			// Bool properties marshal as a single byte (U1) in both directions.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfNoPrinting(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfNoPrinting(m_pIfObj, value);
				}
			}
		}

		public bool PdfNoChanging
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfNoChanging(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfNoChanging(m_pIfObj, value);
				}
			}
		}

		public bool PdfNoContentCopying
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfNoContentCopying(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfNoContentCopying(m_pIfObj, value);
				}
			}
		}

		public bool PdfNoAddingOrChangingComments
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfNoAddingOrChangingComments(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfNoAddingOrChangingComments(m_pIfObj, value);
				}
			}
		}


		/// <summary>
		/// Enum-valued settings are exposed as int and cast both ways without validation, so an
		/// out-of-range int reaches the engine as is.
		/// </summary>
		public int PdfVersion
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfVersion(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfVersion(m_pIfObj, (PDFSettings.PDFVERSION)value);
				}
			}
		}

		public bool PdfNoFillForm
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfNoFillForm(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfNoFillForm(m_pIfObj, value);
				}
			}
		}

		public bool PdfNoAccessibility
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfNoAccessibility(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfNoAccessibility(m_pIfObj, value);
				}
			}
		}

		public bool PdfNoAssembleDoc
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfNoAssembleDoc(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfNoAssembleDoc(m_pIfObj, value);
				}
			}
		}

		public int PdfEncryptLevel
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfEncryptLevel(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to PDFSettings.ENCRYPTLEVEL with no range check.
					 Module1.setPdfEncryptLevel(m_pIfObj, (PDFSettings.ENCRYPTLEVEL)value);
				}
			}
		}

		public bool PdfEmbedAllFonts
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfEmbedAllFonts(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfEmbedAllFonts(m_pIfObj, value);
				}
			}
		}

		public bool PdfErrorOnEmbedFault
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfErrorOnEmbedFault(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfErrorOnEmbedFault(m_pIfObj, value);
				}
			}
		}
		
		public int PdfPrintingAllowed
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfPrintingAllowed(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to PDFSettings.PRINTALLOW with no range check.
					 Module1.setPdfPrintingAllowed(m_pIfObj, (PDFSettings.PRINTALLOW)value);
				}
			}
		}

		public int PdfImageCompression
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfImageCompression(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to PDFSettings.IMAGECOMPRESSION. The grayscale setting below uses the
					 // same enum.
					 Module1.setPdfImageCompression(m_pIfObj, (PDFSettings.IMAGECOMPRESSION)value);
				}
			}
		}

		public int PdfJPEGQuality
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfJPEGQuality(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfJPEGQuality(m_pIfObj, value);
				}
			}
		}
		
		public bool PdfCompressContentStream
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfCompressContentStream(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfCompressContentStream(m_pIfObj, value);
				}
			}
		}

		public bool PdfUseLaunchForRelativeURI
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfUseLaunchForRelativeURI(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfUseLaunchForRelativeURI(m_pIfObj, value);
				}
			}
		}

		public int PdfRGBConversion
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfRGBConversion(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to PDFSettings.RGBCONVERSION with no range check.
					 Module1.setPdfRGBConversion(m_pIfObj, (PDFSettings.RGBCONVERSION)value);
				}
			}
		}

		public int PdfRasterizeResolution
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfRasterizeResolution(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfRasterizeResolution(m_pIfObj, value);
				}
			}
		}
		
		public bool PdfLinearize
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfLinearize(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfLinearize(m_pIfObj, value);
				}
			}
		}

		public bool PdfSignature
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfSignature(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfSignature(m_pIfObj, value);
				}
			}
		}

		/// <summary>
		/// This is a separate engine setting from the bool PdfEmbedAllFonts, set through its own
		/// Module1 pair with the EMBEDALLFONT enum.
		/// </summary>
		public int PdfEmbedAllFontsEx
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfEmbedAllFontsEx(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfEmbedAllFontsEx(m_pIfObj, (PDFSettings.EMBEDALLFONT)value);
				}
			}
		}

		public int PdfImageDownSampling
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfImageDownSampling(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to PDFSettings.IMAGEDOWNSAMPLING. The grayscale and monochrome
					 // down-sampling settings use the same enum.
					 Module1.setPdfImageDownSampling(m_pIfObj, (PDFSettings.IMAGEDOWNSAMPLING)value);
				}
			}
		}

		public int PdfImageDownSamplingTarget
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfImageDownSamplingTarget(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfImageDownSamplingTarget(m_pIfObj, value);
				}
			}
		}

		public int PdfImageDownSamplingDPI
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfImageDownSamplingDPI(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfImageDownSamplingDPI(m_pIfObj, value);
				}
			}
		}

		public bool PdfPutImageColorProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfPutImageColorProfile(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfPutImageColorProfile(m_pIfObj, value);
				}
			}
		}

		public int PdfGrayscaleImageCompression
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfGrayscaleImageCompression(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Grayscale compression shares the IMAGECOMPRESSION enum with the color
					 // setting.
					 Module1.setPdfGrayscaleImageCompression(m_pIfObj, (PDFSettings.IMAGECOMPRESSION)value);
				}
			}
		}

		public int PdfGrayscaleJPEGQuality
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfGrayscaleJPEGQuality(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfGrayscaleJPEGQuality(m_pIfObj, value);
				}
			}
		}

		public int PdfGrayscaleImageDownSampling
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfGrayscaleImageDownSampling(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfGrayscaleImageDownSampling(m_pIfObj, (PDFSettings.IMAGEDOWNSAMPLING)value);
				}
			}
		}

		public int PdfGrayscaleImageDownSamplingTarget
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfGrayscaleImageDownSamplingTarget(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfGrayscaleImageDownSamplingTarget(m_pIfObj, value);
				}
			}
		}

		public int PdfGrayscaleImageDownSamplingDPI
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfGrayscaleImageDownSamplingDPI(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfGrayscaleImageDownSamplingDPI(m_pIfObj, value);
				}
			}
		}

		public int PdfMonochromeImageCompression
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfMonochromeImageCompression(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Monochrome compression uses its own MONOCHROMECOMPRESSION enum, unlike the
					 // color and grayscale settings.
					 Module1.setPdfMonochromeImageCompression(m_pIfObj, (PDFSettings.MONOCHROMECOMPRESSION)value);
				}
			}
		}

		public int PdfMonochromeImageDownSampling
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getPdfMonochromeImageDownSampling(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfMonochromeImageDownSampling(m_pIfObj, (PDFSettings.IMAGEDOWNSAMPLING)value);
				}
			}
		}

		public int PdfMonochromeImageDownSamplingTarget
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfMonochromeImageDownSamplingTarget(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfMonochromeImageDownSamplingTarget(m_pIfObj, value);
				}
			}
		}

		public int PdfMonochromeImageDownSamplingDPI
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfMonochromeImageDownSamplingDPI(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfMonochromeImageDownSamplingDPI(m_pIfObj, value);
				}
			}
		}

		public bool PdfErrorOnMissingGlyph
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfErrorOnMissingGlyph(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfErrorOnMissingGlyph(m_pIfObj, value);
				}
			}
		}

		public bool PdfTag
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfTag(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfTag(m_pIfObj, value);
				}
			}
		}

		public bool PdfErrorOnPDFXFault
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfErrorOnPDFXFault(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfErrorOnPDFXFault(m_pIfObj, value);
				}
			}
		}

		public int PdfEmbedSubsetFontPercentage
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPdfEmbedSubsetFontPercentage(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPdfEmbedSubsetFontPercentage(m_pIfObj, value);
				}
			}
		}

		public bool PdfReversePage
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfReversePage(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfReversePage(m_pIfObj, value);
				}
			}
		}

		public bool PdfImport3DAnnotation
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfImport3DAnnotation(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfImport3DAnnotation(m_pIfObj, value);
				}
			}
		}

		public bool PdfConvertImageColorSpace
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfConvertImageColorSpace(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfConvertImageColorSpace(m_pIfObj, value);
				}
			}
		}

		public int SvgVersion
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getSvgVersion(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to SVGSettings.SVGVERSION with no range check.
					 Module1.setSvgVersion(m_pIfObj, (SVGSettings.SVGVERSION)value);
				}
			}
		}

		public bool SvgGzipCompression
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getSvgGzipCompression(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setSvgGzipCompression(m_pIfObj, value);
				}
			}
		}
		public bool SvgEmbedAllFonts
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getSvgEmbedAllFonts(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setSvgEmbedAllFonts(m_pIfObj, value);
				}
			}
		}

		public bool SvgErrorOnEmbedFault
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getSvgErrorOnEmbedFault(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setSvgErrorOnEmbedFault(m_pIfObj, value);
				}
			}
		}

		public int SvgImageConversion
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getSvgImageConversion(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to SVGSettings.IMAGECONVERSION with no range check.
					 Module1.setSvgImageConversion(m_pIfObj, (SVGSettings.IMAGECONVERSION)value);
				}
			}
		}

		public int SvgJPEGQuality
		{
			get
			{ 
				unsafe
				{
					 return Module1.getSvgJPEGQuality(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setSvgJPEGQuality(m_pIfObj, value);
				}
			}
		}

		public int SvgImageProcessingType
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getSvgImageProcessingType(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to SVGSettings.IMAGEPROCTYPE with no range check.
					 Module1.setSvgImageProcessingType(m_pIfObj, (SVGSettings.IMAGEPROCTYPE)value);
				}
			}
		}

		public bool SvgSingleFile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getSvgSingleFile(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setSvgSingleFile(m_pIfObj, value);
				}
			}
		}
		
		public bool SvgImageRename
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getSvgImageRename(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setSvgImageRename(m_pIfObj, value);
				}
			}
		}
		
		public bool SvgSinglePageNumber
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getSvgSinglePageNumber(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setSvgSinglePageNumber(m_pIfObj, value);
				}
			}
		}

		public int SvgRasterizeResolution
		{
			get
			{ 
				unsafe
				{
					 return Module1.getSvgRasterizeResolution(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setSvgRasterizeResolution(m_pIfObj, value);
				}
			}
		}
		
		public int SvgSingleFileMaxPages
		{
			get
			{ 
				unsafe
				{
					 return Module1.getSvgSingleFileMaxPages(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setSvgSingleFileMaxPages(m_pIfObj, value);
				}
			}
		}

		public int SvgImageDownsamplingDPI
		{
			get
			{ 
				unsafe
				{
					 return Module1.getSvgImageDownsamplingDPI(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setSvgImageDownsamplingDPI(m_pIfObj, value);
				}
			}
		}

		/// <summary>
		/// Unlike most other method-type settings, this value is passed as a plain int with no enum
		/// cast.
		/// </summary>
		public int SvgImageDownsamplingMethod
		{
			get
			{ 
				unsafe
				{
					 return Module1.getSvgImageDownsamplingMethod(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setSvgImageDownsamplingMethod(m_pIfObj, value);
				}
			}
		}

		public int InxOutputMode
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getInxOutputMode(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to INXSettings.OUTPUTMODE with no range check.
					 Module1.setInxOutputMode(m_pIfObj, (INXSettings.OUTPUTMODE)value);
				}
			}
		}

		public int MifOutputMode
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getMifOutputMode(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 // Cast to MIFSettings.OUTPUTMODE; MifIpMode below uses
					 // MIFSettings.IMAGEPROCMODE.
					 Module1.setMifOutputMode(m_pIfObj, (MIFSettings.OUTPUTMODE)value);
				}
			}
		}

		public int MifIpMode
		{
			get
			{ 
				unsafe
				{
					 return (int)Module1.getMifIpMode(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setMifIpMode(m_pIfObj, (MIFSettings.IMAGEPROCMODE)value);
				}
			}
		}

		public int StartVolume
		{
			get
			{ 
				unsafe
				{
					 return Module1.getStartVolume(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setStartVolume(m_pIfObj, value);
				}
			}
		}

		public int EndVolume
		{
			get
			{ 
				unsafe
				{
					 return Module1.getEndVolume(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setEndVolume(m_pIfObj, value);
				}
			}
		}

		public bool MultiVolume
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					return Module1.getMultiVolume(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{
				unsafe
				{
					Module1.setMultiVolume(m_pIfObj, value);
				}
			}
		}

		/// <summary>
		/// TotalVolumeCount and OutputVolumeCount are read-only and have no setter.
		/// </summary>
		public int TotalVolumeCount 
		{
			get
			{ 
				unsafe
				{
					return Module1.getTotalVolumeCount(m_pIfObj);
				}
			}
		}

		public int OutputVolumeCount 
		{
			get
			{ 
				unsafe
				{
					return Module1.getOutputVolumeCount(m_pIfObj);
				}
			}
		}

		public bool GdiTextAntialias
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getGdiTextAntialias(m_pIfObj);
				}
			}
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setGdiTextAntialias(m_pIfObj, value);
				}
			}
		}

		public bool GdiLineartSmoothing
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getGdiLineartSmoothing(m_pIfObj);
				}
			}
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setGdiLineartSmoothing(m_pIfObj, value);
				}
			}
		}

		public bool GdiImageSmoothing
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getGdiImageSmoothing(m_pIfObj);
				}
			}
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setGdiImageSmoothing(m_pIfObj, value);
				}
			}
		}

		public bool TwoPassFormatting
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					return Module1.getTwoPassFormatting(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{
				unsafe
				{
					Module1.setTwoPassFormatting(m_pIfObj, value);
				}
			}
		}

		public int FormattedPages
		{
			get
			{ 
				unsafe
				{
					 return Module1.getFormattedPages(m_pIfObj);
				}
			}
		}

		public int PrnCopies
		{
			get
			{ 
				unsafe
				{
					 return Module1.getPrnCopies(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					 Module1.setPrnCopies(m_pIfObj, value);
				}
			}
		}

		public bool PrnCollate
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					return Module1.getPrnCollate(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{
				unsafe
				{
					Module1.setPrnCollate(m_pIfObj, value);
				}
			}
		}

		public bool BatchPrint
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					return Module1.getBatchPrint(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{
				unsafe
				{
					Module1.setBatchPrint(m_pIfObj, value);
				}
			}
		}

		public int ErrorStreamType
		{
			get
			{ 
				unsafe
				{
					return (int)Module1.getErrorStreamType(m_pIfObj);
				}
			}
			set
			{ 
				unsafe
				{
					// Cast to XfoErrorStreamType with no range check.
					Module1.setErrorStreamType(m_pIfObj, (XfoErrorStreamType)value);
				}
			}
		}

		/// <summary>
		/// Only the native object is cleared; the XmlDomDocument and XmlDomStylesheet values held
		/// in this class stay as they are.
		/// </summary>
		public void Clear()
		{
			unsafe
			{
				Module1.clear(m_pIfObj);
			}
		}

		public void ClearFontAlias()
		{
			unsafe
			{
				Module1.clearFontAlias(m_pIfObj);
			}
		}
		
		/// <summary>
		/// Every other Render overload reaches this one. The input is copied whole into memory so
		/// it can be parsed and then read again from position 0, and the engine reads from a
		/// MemoryStream rather than from inStream.
		/// </summary>
		public void Render(Stream inStream, Stream outStream, string outDevice)
		{
			MemoryStream foStream = newMemoryStream();
			// copyStream first sets inStream.Position to 0, so inStream must be seekable, and
			// bytes before its current position are included.
			copyStream(foStream, inStream);
			// Rewound so XmlDocument.Load starts at the first byte.
			foStream.Position = 0;
			XmlDocument xmlDom = new XmlDocument();
			try
			{
				xmlDom.Load(foStream);
			}
			catch (XmlException)
			{
				// The engine reads the input itself and reports why it is not well-formed.
				xmlDom = null;
			}
			// Input that parses and whose root is not fo:root is transformed. If XmlDomStylesheet
			// is set it is compiled here; otherwise xslTransform searches for an xml-stylesheet
			// instruction and throws ERR_DOTNETCTRL_NOXSL when there is none. Unparsable input and
			// FO input go to the engine as they are.
			if (!isNull(xmlDom) && !parseXmlisFo(xmlDom))
			{
				XslCompiledTransform xslt = null;
				if (!isNull(m_xmlDomStylesheet))
				{
					xslt = new XslCompiledTransform();
					xslt.Load(m_xmlDomStylesheet);
				}
				// A new stream receives the transform output and becomes what the engine reads.
				foStream = newMemoryStream();
				xslTransform(xmlDom, xslt, foStream);
			}
			// Rewound in both cases: untransformed input has been advanced by parsing, and
			// transform output ends at its last byte.
			foStream.Position = 0;
			unsafe
			{
				// The controller lives in this stack frame and is passed by address, and its
				// handles are freed once render returns, so the native side cannot use it after
				// the call.
				XFDotNetStreamController controller = new XFDotNetStreamController();
				Module1.AllocStreamHandle(&controller.m_inStream, foStream);
				Module1.AllocStreamHandle(&controller.m_outStream, outStream);
				// Both flags are set to 1; Module1.IsFirstStreamFlagSet and IsSecondStreamFlagSet
				// read these bytes.
				controller.m_inStreamSet = 1;
				controller.m_outStreamSet = 1;
				bool result;
				try
				{
					result = Module1.render(m_pIfObj, &controller, outDevice);
				}
				finally
				{
					// The handles are freed even when render throws. The streams themselves stay
					// open and are not disposed here.
					Module1.FreeStreamHandle(&controller.m_inStream);
					Module1.FreeStreamHandle(&controller.m_outStream);
				}
				// The page callbacks reach this object through a weak handle while the engine runs.
				GC.KeepAlive(this);
				// A false result becomes an XfoException with the engine's level, code and
				// message, and the throw skips the Close below.
				if (!result)
				{
					throwDotNetException(ErrorLevel, ErrorCode, ptrToString(Module1.getErrorMessage(m_pIfObj)));
				}
			}
			foStream.Close();
		}

		/// <summary>
		/// Transforms with the given stylesheet first, ignoring XmlDomStylesheet. The central
		/// overload then parses the result again and, if its root is still not fo:root, transforms
		/// it once more using XmlDomStylesheet or an embedded instruction.
		/// </summary>
		public void Render(Stream xmlStream, Stream xslStream, Stream outStream, string outDevice)
		{
			XslCompiledTransform xslt = new XslCompiledTransform();
			xslt.Load(new XmlTextReader(xslStream));
			MemoryStream foStream = newMemoryStream();
			// xmlStream is read from its current position; unlike the central overload, this one
			// does not rewind it.
			xslTransform(new XPathDocument(xmlStream), xslt, foStream);
			foStream.Position = 0;
			Render(foStream, outStream, outDevice);
			foStream.Close();
		}

		/// <summary>
		/// PreserveWhitespace is set on the caller's document and stays set after the call;
		/// whitespace nodes are then kept when the document is saved.
		/// </summary>
		public void Render(XmlDocument inDocument, Stream outStream, string outDevice)
		{
			MemoryStream inStream = new MemoryStream();
			inDocument.PreserveWhitespace = true;
			inDocument.Save(inStream);
			inStream.Position = 0;
			Render(inStream, outStream, outDevice);
			inStream.Close();
		}
		

		/// <summary>
		/// WriteNode(reader, true) copies from the reader's current node and includes default
		/// attributes. A reader still in its initial state copies the whole document.
		/// </summary>
		public void Render(XmlTextReader reader, Stream outStream, string outDevice)
		{
			MemoryStream inStream = new MemoryStream();
			XmlTextWriter xmlWriter = new XmlTextWriter(inStream, null);
			xmlWriter.WriteNode(reader, true);
			// The writer buffers, so it must be flushed before rewinding; otherwise inStream could
			// be short.
			xmlWriter.Flush(); 
			inStream.Position = 0;
			Render(inStream, outStream, outDevice);
			inStream.Close();
			xmlWriter.Close();
		}
		
		public void Render(Stream xmlStream, Stream xslStream, Stream outStream)
		{
			Render(xmlStream, xslStream, outStream, "@PDF");
		}



		public void Render(XmlDocument inDocument, Stream outStream)
		{
			MemoryStream inStream;

			String outDevice = "@PDF";
			inStream = new MemoryStream();
			inDocument.PreserveWhitespace = true;
			inDocument.Save(inStream);
			inStream.Position = 0;
			Render(inStream, outStream, outDevice);
			inStream.Close();
		}
		
		public void Render(Stream inStream, Stream outStream)
		{
			Render(inStream, outStream, "@PDF");
		}


		public void Render(XmlTextReader reader, Stream outStream)
		{
			Render(reader, outStream, "@PDF");
		}
		


		/// <summary>
		/// Handler return values go back to the native engine through the Module1 callbacks.
		/// </summary>
		public delegate int FormatPageEventHandler(int pageNumber);
		public delegate int RenderPageEventHandler(int pageNumber, MemoryStream pageEmf, float pageWidth, float pageHeight);

		private FormatPageEventHandler onFormatPage;
		private RenderPageEventHandler onRenderPage;

		public event FormatPageEventHandler OnFormatPage 
		{
			add   { onFormatPage += value; }
			remove{ onFormatPage -= value; }
		}
	
		/// <summary>
		/// Returns 0 when no handler is attached. With several handlers, the multicast call returns
		/// only the last handler's value, and that value goes to the engine.
		/// </summary>
		public int raise_OnFormatPage (int pageNumber)
		{
			 if (onFormatPage == null)
			 	return 0;
	
			return onFormatPage(pageNumber);
		}
		

		public event RenderPageEventHandler OnRenderPage 
		{
			add   { onRenderPage += value; }
			remove{ onRenderPage -= value; }
		}
	
		/// <summary>
		/// pageEmf is a new MemoryStream built by OnRenderPageCallback, rewound to 0, and empty
		/// when the engine supplied no page data. Nothing disposes it after the handlers return.
		/// </summary>
		public int raise_OnRenderPage (int pageNumber, MemoryStream pageEmf, float pageWidth, float pageHeight)
		{
			 if (onRenderPage == null)
			 	return 0;
	
			return onRenderPage(pageNumber, pageEmf, pageWidth, pageHeight);
		}
		

		/// <summary>
		/// The native object comes from createIfObject in the constructor, and releaseObject sets
		/// it to null.
		/// </summary>
		private unsafe XfoInterface.XfoDotNetIfObject *m_pIfObj;
		private XmlDocument m_xmlDomDocument;
		/// <summary>
		/// When set, the central Render compiles this stylesheet for non-FO input instead of
		/// searching for an embedded stylesheet.
		/// </summary>
		private XmlDocument m_xmlDomStylesheet;
	
		public XmlDocument XmlDomDocument 
		{
			set { m_xmlDomDocument = value; }
		}
	
		/// <summary>
		/// The property is write-only; setting null brings back the embedded-stylesheet search.
		/// </summary>
		public XmlDocument XmlDomStylesheet  
		{
			set { m_xmlDomStylesheet = value; }
		}
	
		public bool PdfNoAddingOrChangingCommnets
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{ 
				unsafe
				{
					 return Module1.getPdfNoAddingOrChangingComments(m_pIfObj);
				}
			}
			
			[param:MarshalAs(UnmanagedType.U1)]
			set
			{ 
				unsafe
				{
					 Module1.setPdfNoAddingOrChangingComments(m_pIfObj, value);
				}
			}
		}

		/// <summary>
		/// Clears parameters held by the native object; the managed transforms in this class pass
		/// no argument list anyway.
		/// </summary>
		public void ClearXSLTParam()
		{
			unsafe
			{
				Module1.clearXSLTParam(m_pIfObj);
			}
		}

		/// <summary>
		/// The null argument list means no stylesheet parameters are supplied, and the output is
		/// written straight into foStream.
		/// </summary>
		private void xslTransform(XPathDocument xmlDoc, XslCompiledTransform xslt, Stream foStream)
		{
			xslt.Transform(xmlDoc, null, foStream);
		}

		// The stylesheet named by the document's first xml-stylesheet processing instruction.
		private void searchEmbededStylesheet(XmlDocument xmlDom, Stream foStream)
		{
			// Only the document's top-level nodes are scanned. The first xml-stylesheet
			// instruction is used whatever its type pseudo-attribute says.
			foreach (XmlNode node in xmlDom.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.ProcessingInstruction && node.Name == "xml-stylesheet")
				{
					XmlDocument pseudoAttributes = new XmlDocument();
					// The instruction's data is parsed as attributes of a dummy element. For
					// example, href="fo.xsl" type="text/xsl" becomes <xml-stylesheet href="fo.xsl"
					// type="text/xsl"/>. Data that is not attribute syntax makes LoadXml throw
					// XmlException.
					pseudoAttributes.LoadXml("<xml-stylesheet " + node.Value + "/>");
					// GetAttribute returns an empty string when there is no href.
					string href = pseudoAttributes.DocumentElement.GetAttribute("href");
					XslCompiledTransform xslt = new XslCompiledTransform();
					xslt.Load(isNullOrEmpty(xmlDom.BaseURI) ? href : new Uri(new Uri(xmlDom.BaseURI), href).AbsoluteUri);
					xslTransform(xmlDom, xslt, foStream);
					return;
				}
			}
			// This is reached only when no instruction was found, and issueError always throws.
			issueError(XfoDotNetCtlErrorCode.ERR_DOTNETCTRL_NOXSL);
		}

		/// <summary>
		/// With no stylesheet, this falls back to the embedded instruction. Otherwise the document
		/// is saved and reparsed as an XPathDocument so that overload can run the transform.
		/// </summary>
		private void xslTransform(XmlDocument xmlDom, XslCompiledTransform xslt, Stream foStream)
		{
			if (xslt == null)
			{
				searchEmbededStylesheet(xmlDom, foStream);
			}
			else
			{
				MemoryStream xmlStream = new MemoryStream();
				xmlDom.Save(xmlStream);
				xmlStream.Position = 0;
				XPathDocument xmlDoc = new XPathDocument(xmlStream);
				xslTransform(xmlDoc, xslt, foStream);
				xmlStream.Close();
			}
		}

		/// <summary>
		/// With no stylesheet, the document is loaded as an XmlDocument so its processing
		/// instructions can be searched; otherwise an XPathDocument is enough.
		/// </summary>
		private void xslTransform(string docUri, XslCompiledTransform xslt, Stream foStream)
		{
			if (xslt == null)
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(docUri);
				xslTransform(xmlDoc, xslt, foStream);
			}
			else
			{
				XPathDocument xmlDoc = new XPathDocument(docUri);
				xslTransform(xmlDoc, xslt, foStream);
			}
		}

		/// <summary>
		/// True only when the root's local name is root and its namespace is the XSL-FO one. The
		/// prefix does not matter because only LocalName and NamespaceURI are compared.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool parseXmlisFo(XmlDocument xmlDom)
		{
			XmlElement oElem = xmlDom.DocumentElement;

			string nsXSLFormatting = "http://www.w3.org/1999/XSL/Format";
			string xslRootName = "root";
			bool existsFoNode = false;
			if ((oElem.NamespaceURI.CompareTo(nsXSLFormatting) == 0) && (oElem.LocalName.CompareTo(xslRootName) == 0))
			{
				existsFoNode = true;
			}

			return existsFoNode;
		}

		/// <summary>
		/// Reads bytes up to the first zero byte.
		/// </summary>
		private unsafe string ptrToString(sbyte *szStr)
		{
			return new string(szStr);
		}

		private void throwDotNetException(int errLevel, int errCode, string msg)
		{
			throw new XfoException(errLevel, errCode, msg);
		}

		/// <summary>
		/// The source is rewound, then copied in 4096-byte chunks until Read returns 0. A
		/// 10000-byte source read in full chunks takes reads of 4096, 4096 and 1808, then a final
		/// 0. Setting Position throws on a non-seekable source.
		/// </summary>
		private void copyStream(Stream dstStream, Stream srcStream)
		{
			const int bufSize = 4096;
			byte[] buf = new byte[bufSize];
			int n;

			srcStream.Position = 0;
			n = srcStream.Read(buf, 0, bufSize);
			if (n > 0)
			{
				do
				{
					dstStream.Write(buf, 0, n);
					n = srcStream.Read(buf, 0, bufSize);
				} while (n > 0);
			}
		}

		/// <summary>
		/// Every path throws. The level comes from the engine's getErrorLevelByErrorCode, and the
		/// cast to UInt16 keeps the whole code because it fits in 16 bits. Codes not listed get a
		/// generic message.
		/// </summary>
		private void issueError(XfoDotNetCtlErrorCode errCode)
		{
			string msg;

			switch(errCode) {
				case XfoDotNetCtlErrorCode.ERR_DOTNETCTRL_NOXSL:
					msg = "XSL Stylesheet is not given.";
					break;
				default:
					msg = "DotNetInterface Error.";
					break;
			}
			throw new XfoException((int)Module1.getErrorLevelByErrorCode((UInt16)errCode), (int)errCode, msg);
		}

		private MemoryStream newMemoryStream()
		{
			return new MemoryStream();
		}
	
		/// <summary>
		/// Runs only when Dispose was not called, because Dispose suppresses finalization.
		/// </summary>
		~ XfoObj()
		{
			Dispose(false);
		}
	
		/// <summary>
		/// Both branches only release the native object and its handle; no managed members are
		/// disposed, so true and false behave alike.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing) 
		{
			if (disposing)
			{
				releaseObject();
			}
			else
			{
				try
				{
					// Release the native unmanaged resources
					releaseObject();
				}
				finally
				{
				}
			}
		}
	
		public void Dispose() 
		{
			Dispose(true);
			// Called after the release; a later releaseObject would do nothing anyway because the
			// pointer is null.
			GC.SuppressFinalize(this);
		}
	}
}
