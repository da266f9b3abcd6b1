// Stand-in for the formatting engine's C++ interface objects: the interface object that holds the
// engine's options and the state of the last render, and the engine's error records.
namespace XfoInterface
{
using System.Runtime.InteropServices;
using XfoEngine;

	// Every option that XfoObj gets and sets; Module1.clear restores their defaults.
	internal struct XfoIfOptions
	{
		internal Formatter.FormatterType FormatterType;
		internal XfoIfErrorLevel ExitLevel;
		internal int StartPage;
		internal int EndPage;
		internal bool PdfNoPrinting;
		internal bool PdfNoChanging;
		internal bool PdfNoContentCopying;
		internal bool PdfNoAddingOrChangingComments;
		internal PDFSettings.PDFVERSION PdfVersion;
		internal bool PdfNoFillForm;
		internal bool PdfNoAccessibility;
		internal bool PdfNoAssembleDoc;
		internal PDFSettings.ENCRYPTLEVEL PdfEncryptLevel;
		internal bool PdfEmbedAllFonts;
		internal bool PdfErrorOnEmbedFault;
		internal PDFSettings.PRINTALLOW PdfPrintingAllowed;
		internal PDFSettings.IMAGECOMPRESSION PdfImageCompression;
		internal int PdfJPEGQuality;
		internal bool PdfCompressContentStream;
		internal bool PdfUseLaunchForRelativeURI;
		internal PDFSettings.RGBCONVERSION PdfRGBConversion;
		internal int PdfRasterizeResolution;
		internal bool PdfLinearize;
		internal bool PdfSignature;
		internal PDFSettings.EMBEDALLFONT PdfEmbedAllFontsEx;
		internal PDFSettings.IMAGEDOWNSAMPLING PdfImageDownSampling;
		internal int PdfImageDownSamplingTarget;
		internal int PdfImageDownSamplingDPI;
		internal bool PdfPutImageColorProfile;
		internal PDFSettings.IMAGECOMPRESSION PdfGrayscaleImageCompression;
		internal int PdfGrayscaleJPEGQuality;
		internal PDFSettings.IMAGEDOWNSAMPLING PdfGrayscaleImageDownSampling;
		internal int PdfGrayscaleImageDownSamplingTarget;
		internal int PdfGrayscaleImageDownSamplingDPI;
		internal PDFSettings.MONOCHROMECOMPRESSION PdfMonochromeImageCompression;
		internal PDFSettings.IMAGEDOWNSAMPLING PdfMonochromeImageDownSampling;
		internal int PdfMonochromeImageDownSamplingTarget;
		internal int PdfMonochromeImageDownSamplingDPI;
		internal bool PdfErrorOnMissingGlyph;
		internal bool PdfTag;
		internal bool PdfErrorOnPDFXFault;
		internal int PdfEmbedSubsetFontPercentage;
		internal bool PdfReversePage;
		internal bool PdfImport3DAnnotation;
		internal bool PdfConvertImageColorSpace;
		internal SVGSettings.SVGVERSION SvgVersion;
		internal bool SvgGzipCompression;
		internal bool SvgEmbedAllFonts;
		internal bool SvgErrorOnEmbedFault;
		internal SVGSettings.IMAGECONVERSION SvgImageConversion;
		internal int SvgJPEGQuality;
		internal SVGSettings.IMAGEPROCTYPE SvgImageProcessingType;
		internal bool SvgSingleFile;
		internal bool SvgImageRename;
		internal bool SvgSinglePageNumber;
		internal int SvgRasterizeResolution;
		internal int SvgSingleFileMaxPages;
		internal int SvgImageDownsamplingDPI;
		internal int SvgImageDownsamplingMethod;
		internal INXSettings.OUTPUTMODE InxOutputMode;
		internal MIFSettings.OUTPUTMODE MifOutputMode;
		internal MIFSettings.IMAGEPROCMODE MifIpMode;
		internal int StartVolume;
		internal int EndVolume;
		internal bool MultiVolume;
		internal bool GdiTextAntialias;
		internal bool GdiLineartSmoothing;
		internal bool GdiImageSmoothing;
		internal bool TwoPassFormatting;
		internal int PrnCopies;
		internal bool PrnCollate;
		internal bool BatchPrint;
		internal XfoErrorStreamType ErrorStreamType;
	}

	internal unsafe struct XfoIfObject
	{
		internal const int MessageSize = 256;

		internal XfoIfOptions m_options;
		internal delegate*<void*, int, int> m_onFormatPage;
		internal delegate*<void*, int, sbyte*, uint, float, float, int> m_onRenderPage;
		internal XfoIfErrorLevel m_errorLevel;
		internal int m_errorCode;
		internal int m_formattedPages;
		internal int m_totalVolumeCount;
		internal int m_outputVolumeCount;
		internal fixed sbyte m_errorMessage[MessageSize];
	}

	// The .NET side's object: bytes 1004 to 1007 keep a GCHandle to its XfoObj.
	[StructLayout(LayoutKind.Explicit, Size = 1008)]
	internal struct XfoDotNetIfObject
	{
		[FieldOffset(0)]
		internal XfoIfObject m_base;
	}

	internal struct XfoIfErrorInformation
	{
		internal XfoIfErrorLevel m_level;
		internal int m_code;
	}

	// Offsets 4 and 8 hold the begin and end of an array of 4-byte pointers to the records.
	[StructLayout(LayoutKind.Explicit, Size = 12)]
	internal struct XfoIfErrorInformationList
	{
		[FieldOffset(4)]
		internal int m_begin;
		[FieldOffset(8)]
		internal int m_end;
	}
}
