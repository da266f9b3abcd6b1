// Stand-in for the formatting engine's C++ functions that XfoObj calls on its interface object:
// creating and releasing it, its options, the page callbacks, the render entry and the last error.
using System;
using System.IO;
using System.Runtime.InteropServices;
using XfoEngine;
using XfoInterface;

internal partial class Module1
{
	internal unsafe static XfoDotNetIfObject* createIfObject()
	{
		XfoDotNetIfObject* pObj = (XfoDotNetIfObject*)Marshal.AllocHGlobal(sizeof(XfoDotNetIfObject));
		*pObj = default(XfoDotNetIfObject);
		clear(pObj);
		return pObj;
	}

	internal unsafe static void destroyIfObject(XfoIfObject* pObj)
	{
		Marshal.FreeHGlobal((IntPtr)pObj);
	}

	private unsafe static XfoIfOptions* options(XfoDotNetIfObject* pObj)
	{
		return &pObj->m_base.m_options;
	}

	internal unsafe static void clear(XfoDotNetIfObject* pObj)
	{
		*options(pObj) = default(XfoIfOptions);
		options(pObj)->ExitLevel = XfoIfErrorLevel.Recoverable;
		options(pObj)->PdfVersion = PDFSettings.PDFVERSION.PDF15;
		options(pObj)->PrnCopies = 1;
	}

	internal unsafe static void clearFontAlias(XfoDotNetIfObject* pObj)
	{
		// Nothing adds a font alias, so none is held.
	}

	internal unsafe static void clearXSLTParam(XfoDotNetIfObject* pObj)
	{
		// Nothing adds an XSLT parameter, so none is held.
	}

	internal unsafe static void setOnFormatPage(XfoDotNetIfObject* pObj, delegate*<void*, int, int> callback)
	{
		pObj->m_base.m_onFormatPage = callback;
	}

	internal unsafe static void setOnRenderPage(XfoDotNetIfObject* pObj, delegate*<void*, int, sbyte*, uint, float, float, int> callback)
	{
		pObj->m_base.m_onRenderPage = callback;
	}

	// The engine reads the controller's first stream and writes its output to the second.
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool render(XfoDotNetIfObject* pObj, XfoDotNetCtl.XFDotNetStreamController* controller, string outDevice)
	{
		return IsFirstStreamFlagSet(controller) && IsSecondStreamFlagSet(controller)
			&& Formatter.format(pObj, GetStream(&controller->m_inStream), GetStream(&controller->m_outStream), outDevice);
	}

	internal unsafe static sbyte* getErrorMessage(XfoDotNetIfObject* pObj)
	{
		return pObj->m_base.m_errorMessage;
	}

	internal unsafe static XfoIfErrorLevel getErrorLevel(XfoDotNetIfObject* pObj)
	{
		return pObj->m_base.m_errorLevel;
	}

	internal unsafe static int getErrorCode(XfoDotNetIfObject* pObj)
	{
		return pObj->m_base.m_errorCode;
	}

	// The top four bits of a code are its level.
	internal static XfoIfErrorLevel getErrorLevelByErrorCode(ushort errorCode)
	{
		return (XfoIfErrorLevel)(errorCode >> 12);
	}

	internal unsafe static int getOptionFileCount(XfoDotNetIfObject* pObj)
	{
		// Nothing loads an option file.
		return 0;
	}

	internal unsafe static int getFormattedPages(XfoDotNetIfObject* pObj)
	{
		return pObj->m_base.m_formattedPages;
	}

	internal unsafe static int getTotalVolumeCount(XfoDotNetIfObject* pObj)
	{
		return pObj->m_base.m_totalVolumeCount;
	}

	internal unsafe static int getOutputVolumeCount(XfoDotNetIfObject* pObj)
	{
		return pObj->m_base.m_outputVolumeCount;
	}

	internal unsafe static XfoIfErrorInformation* getErrorInformation(XfoIfErrorInformationList* list, int index)
	{
		if (index < 0 || index >= GetErrorCount(list))
		{
			return null;
		}
		return *GetVectorElement((std.vector*)list, (uint)index);
	}

	internal unsafe static Formatter.FormatterType getFormatterType(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->FormatterType;
	}

	internal unsafe static void setFormatterType(XfoDotNetIfObject* pObj, Formatter.FormatterType value)
	{
		options(pObj)->FormatterType = value;
	}

	internal unsafe static XfoIfErrorLevel getExitLevel(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->ExitLevel;
	}

	internal unsafe static void setExitLevel(XfoDotNetIfObject* pObj, XfoIfErrorLevel value)
	{
		options(pObj)->ExitLevel = value;
	}

	internal unsafe static int getStartPage(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->StartPage;
	}

	internal unsafe static void setStartPage(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->StartPage = value;
	}

	internal unsafe static int getEndPage(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->EndPage;
	}

	internal unsafe static void setEndPage(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->EndPage = value;
	}

	internal unsafe static bool getPdfNoPrinting(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfNoPrinting;
	}

	internal unsafe static void setPdfNoPrinting(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfNoPrinting = value;
	}

	internal unsafe static bool getPdfNoChanging(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfNoChanging;
	}

	internal unsafe static void setPdfNoChanging(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfNoChanging = value;
	}

	internal unsafe static bool getPdfNoContentCopying(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfNoContentCopying;
	}

	internal unsafe static void setPdfNoContentCopying(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfNoContentCopying = value;
	}

	internal unsafe static bool getPdfNoAddingOrChangingComments(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfNoAddingOrChangingComments;
	}

	internal unsafe static void setPdfNoAddingOrChangingComments(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfNoAddingOrChangingComments = value;
	}

	internal unsafe static PDFSettings.PDFVERSION getPdfVersion(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfVersion;
	}

	internal unsafe static void setPdfVersion(XfoDotNetIfObject* pObj, PDFSettings.PDFVERSION value)
	{
		options(pObj)->PdfVersion = value;
	}

	internal unsafe static bool getPdfNoFillForm(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfNoFillForm;
	}

	internal unsafe static void setPdfNoFillForm(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfNoFillForm = value;
	}

	internal unsafe static bool getPdfNoAccessibility(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfNoAccessibility;
	}

	internal unsafe static void setPdfNoAccessibility(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfNoAccessibility = value;
	}

	internal unsafe static bool getPdfNoAssembleDoc(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfNoAssembleDoc;
	}

	internal unsafe static void setPdfNoAssembleDoc(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfNoAssembleDoc = value;
	}

	internal unsafe static PDFSettings.ENCRYPTLEVEL getPdfEncryptLevel(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfEncryptLevel;
	}

	internal unsafe static void setPdfEncryptLevel(XfoDotNetIfObject* pObj, PDFSettings.ENCRYPTLEVEL value)
	{
		options(pObj)->PdfEncryptLevel = value;
	}

	internal unsafe static bool getPdfEmbedAllFonts(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfEmbedAllFonts;
	}

	internal unsafe static void setPdfEmbedAllFonts(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfEmbedAllFonts = value;
	}

	internal unsafe static bool getPdfErrorOnEmbedFault(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfErrorOnEmbedFault;
	}

	internal unsafe static void setPdfErrorOnEmbedFault(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfErrorOnEmbedFault = value;
	}

	internal unsafe static PDFSettings.PRINTALLOW getPdfPrintingAllowed(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfPrintingAllowed;
	}

	internal unsafe static void setPdfPrintingAllowed(XfoDotNetIfObject* pObj, PDFSettings.PRINTALLOW value)
	{
		options(pObj)->PdfPrintingAllowed = value;
	}

	internal unsafe static PDFSettings.IMAGECOMPRESSION getPdfImageCompression(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfImageCompression;
	}

	internal unsafe static void setPdfImageCompression(XfoDotNetIfObject* pObj, PDFSettings.IMAGECOMPRESSION value)
	{
		options(pObj)->PdfImageCompression = value;
	}

	internal unsafe static int getPdfJPEGQuality(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfJPEGQuality;
	}

	internal unsafe static void setPdfJPEGQuality(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfJPEGQuality = value;
	}

	internal unsafe static bool getPdfCompressContentStream(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfCompressContentStream;
	}

	internal unsafe static void setPdfCompressContentStream(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfCompressContentStream = value;
	}

	internal unsafe static bool getPdfUseLaunchForRelativeURI(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfUseLaunchForRelativeURI;
	}

	internal unsafe static void setPdfUseLaunchForRelativeURI(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfUseLaunchForRelativeURI = value;
	}

	internal unsafe static PDFSettings.RGBCONVERSION getPdfRGBConversion(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfRGBConversion;
	}

	internal unsafe static void setPdfRGBConversion(XfoDotNetIfObject* pObj, PDFSettings.RGBCONVERSION value)
	{
		options(pObj)->PdfRGBConversion = value;
	}

	internal unsafe static int getPdfRasterizeResolution(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfRasterizeResolution;
	}

	internal unsafe static void setPdfRasterizeResolution(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfRasterizeResolution = value;
	}

	internal unsafe static bool getPdfLinearize(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfLinearize;
	}

	internal unsafe static void setPdfLinearize(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfLinearize = value;
	}

	internal unsafe static bool getPdfSignature(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfSignature;
	}

	internal unsafe static void setPdfSignature(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfSignature = value;
	}

	internal unsafe static PDFSettings.EMBEDALLFONT getPdfEmbedAllFontsEx(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfEmbedAllFontsEx;
	}

	internal unsafe static void setPdfEmbedAllFontsEx(XfoDotNetIfObject* pObj, PDFSettings.EMBEDALLFONT value)
	{
		options(pObj)->PdfEmbedAllFontsEx = value;
	}

	internal unsafe static PDFSettings.IMAGEDOWNSAMPLING getPdfImageDownSampling(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfImageDownSampling;
	}

	internal unsafe static void setPdfImageDownSampling(XfoDotNetIfObject* pObj, PDFSettings.IMAGEDOWNSAMPLING value)
	{
		options(pObj)->PdfImageDownSampling = value;
	}

	internal unsafe static int getPdfImageDownSamplingTarget(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfImageDownSamplingTarget;
	}

	internal unsafe static void setPdfImageDownSamplingTarget(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfImageDownSamplingTarget = value;
	}

	internal unsafe static int getPdfImageDownSamplingDPI(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfImageDownSamplingDPI;
	}

	internal unsafe static void setPdfImageDownSamplingDPI(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfImageDownSamplingDPI = value;
	}

	internal unsafe static bool getPdfPutImageColorProfile(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfPutImageColorProfile;
	}

	internal unsafe static void setPdfPutImageColorProfile(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfPutImageColorProfile = value;
	}

	internal unsafe static PDFSettings.IMAGECOMPRESSION getPdfGrayscaleImageCompression(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfGrayscaleImageCompression;
	}

	internal unsafe static void setPdfGrayscaleImageCompression(XfoDotNetIfObject* pObj, PDFSettings.IMAGECOMPRESSION value)
	{
		options(pObj)->PdfGrayscaleImageCompression = value;
	}

	internal unsafe static int getPdfGrayscaleJPEGQuality(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfGrayscaleJPEGQuality;
	}

	internal unsafe static void setPdfGrayscaleJPEGQuality(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfGrayscaleJPEGQuality = value;
	}

	internal unsafe static PDFSettings.IMAGEDOWNSAMPLING getPdfGrayscaleImageDownSampling(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfGrayscaleImageDownSampling;
	}

	internal unsafe static void setPdfGrayscaleImageDownSampling(XfoDotNetIfObject* pObj, PDFSettings.IMAGEDOWNSAMPLING value)
	{
		options(pObj)->PdfGrayscaleImageDownSampling = value;
	}

	internal unsafe static int getPdfGrayscaleImageDownSamplingTarget(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfGrayscaleImageDownSamplingTarget;
	}

	internal unsafe static void setPdfGrayscaleImageDownSamplingTarget(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfGrayscaleImageDownSamplingTarget = value;
	}

	internal unsafe static int getPdfGrayscaleImageDownSamplingDPI(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfGrayscaleImageDownSamplingDPI;
	}

	internal unsafe static void setPdfGrayscaleImageDownSamplingDPI(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfGrayscaleImageDownSamplingDPI = value;
	}

	internal unsafe static PDFSettings.MONOCHROMECOMPRESSION getPdfMonochromeImageCompression(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfMonochromeImageCompression;
	}

	internal unsafe static void setPdfMonochromeImageCompression(XfoDotNetIfObject* pObj, PDFSettings.MONOCHROMECOMPRESSION value)
	{
		options(pObj)->PdfMonochromeImageCompression = value;
	}

	internal unsafe static PDFSettings.IMAGEDOWNSAMPLING getPdfMonochromeImageDownSampling(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfMonochromeImageDownSampling;
	}

	internal unsafe static void setPdfMonochromeImageDownSampling(XfoDotNetIfObject* pObj, PDFSettings.IMAGEDOWNSAMPLING value)
	{
		options(pObj)->PdfMonochromeImageDownSampling = value;
	}

	internal unsafe static int getPdfMonochromeImageDownSamplingTarget(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfMonochromeImageDownSamplingTarget;
	}

	internal unsafe static void setPdfMonochromeImageDownSamplingTarget(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfMonochromeImageDownSamplingTarget = value;
	}

	internal unsafe static int getPdfMonochromeImageDownSamplingDPI(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfMonochromeImageDownSamplingDPI;
	}

	internal unsafe static void setPdfMonochromeImageDownSamplingDPI(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfMonochromeImageDownSamplingDPI = value;
	}

	internal unsafe static bool getPdfErrorOnMissingGlyph(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfErrorOnMissingGlyph;
	}

	internal unsafe static void setPdfErrorOnMissingGlyph(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfErrorOnMissingGlyph = value;
	}

	internal unsafe static bool getPdfTag(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfTag;
	}

	internal unsafe static void setPdfTag(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfTag = value;
	}

	internal unsafe static bool getPdfErrorOnPDFXFault(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfErrorOnPDFXFault;
	}

	internal unsafe static void setPdfErrorOnPDFXFault(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfErrorOnPDFXFault = value;
	}

	internal unsafe static int getPdfEmbedSubsetFontPercentage(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfEmbedSubsetFontPercentage;
	}

	internal unsafe static void setPdfEmbedSubsetFontPercentage(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PdfEmbedSubsetFontPercentage = value;
	}

	internal unsafe static bool getPdfReversePage(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfReversePage;
	}

	internal unsafe static void setPdfReversePage(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfReversePage = value;
	}

	internal unsafe static bool getPdfImport3DAnnotation(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfImport3DAnnotation;
	}

	internal unsafe static void setPdfImport3DAnnotation(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfImport3DAnnotation = value;
	}

	internal unsafe static bool getPdfConvertImageColorSpace(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PdfConvertImageColorSpace;
	}

	internal unsafe static void setPdfConvertImageColorSpace(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PdfConvertImageColorSpace = value;
	}

	internal unsafe static SVGSettings.SVGVERSION getSvgVersion(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgVersion;
	}

	internal unsafe static void setSvgVersion(XfoDotNetIfObject* pObj, SVGSettings.SVGVERSION value)
	{
		options(pObj)->SvgVersion = value;
	}

	internal unsafe static bool getSvgGzipCompression(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgGzipCompression;
	}

	internal unsafe static void setSvgGzipCompression(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->SvgGzipCompression = value;
	}

	internal unsafe static bool getSvgEmbedAllFonts(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgEmbedAllFonts;
	}

	internal unsafe static void setSvgEmbedAllFonts(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->SvgEmbedAllFonts = value;
	}

	internal unsafe static bool getSvgErrorOnEmbedFault(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgErrorOnEmbedFault;
	}

	internal unsafe static void setSvgErrorOnEmbedFault(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->SvgErrorOnEmbedFault = value;
	}

	internal unsafe static SVGSettings.IMAGECONVERSION getSvgImageConversion(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgImageConversion;
	}

	internal unsafe static void setSvgImageConversion(XfoDotNetIfObject* pObj, SVGSettings.IMAGECONVERSION value)
	{
		options(pObj)->SvgImageConversion = value;
	}

	internal unsafe static int getSvgJPEGQuality(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgJPEGQuality;
	}

	internal unsafe static void setSvgJPEGQuality(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->SvgJPEGQuality = value;
	}

	internal unsafe static SVGSettings.IMAGEPROCTYPE getSvgImageProcessingType(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgImageProcessingType;
	}

	internal unsafe static void setSvgImageProcessingType(XfoDotNetIfObject* pObj, SVGSettings.IMAGEPROCTYPE value)
	{
		options(pObj)->SvgImageProcessingType = value;
	}

	internal unsafe static bool getSvgSingleFile(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgSingleFile;
	}

	internal unsafe static void setSvgSingleFile(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->SvgSingleFile = value;
	}

	internal unsafe static bool getSvgImageRename(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgImageRename;
	}

	internal unsafe static void setSvgImageRename(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->SvgImageRename = value;
	}

	internal unsafe static bool getSvgSinglePageNumber(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgSinglePageNumber;
	}

	internal unsafe static void setSvgSinglePageNumber(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->SvgSinglePageNumber = value;
	}

	internal unsafe static int getSvgRasterizeResolution(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgRasterizeResolution;
	}

	internal unsafe static void setSvgRasterizeResolution(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->SvgRasterizeResolution = value;
	}

	internal unsafe static int getSvgSingleFileMaxPages(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgSingleFileMaxPages;
	}

	internal unsafe static void setSvgSingleFileMaxPages(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->SvgSingleFileMaxPages = value;
	}

	internal unsafe static int getSvgImageDownsamplingDPI(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgImageDownsamplingDPI;
	}

	internal unsafe static void setSvgImageDownsamplingDPI(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->SvgImageDownsamplingDPI = value;
	}

	internal unsafe static int getSvgImageDownsamplingMethod(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->SvgImageDownsamplingMethod;
	}

	internal unsafe static void setSvgImageDownsamplingMethod(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->SvgImageDownsamplingMethod = value;
	}

	internal unsafe static INXSettings.OUTPUTMODE getInxOutputMode(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->InxOutputMode;
	}

	internal unsafe static void setInxOutputMode(XfoDotNetIfObject* pObj, INXSettings.OUTPUTMODE value)
	{
		options(pObj)->InxOutputMode = value;
	}

	internal unsafe static MIFSettings.OUTPUTMODE getMifOutputMode(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->MifOutputMode;
	}

	internal unsafe static void setMifOutputMode(XfoDotNetIfObject* pObj, MIFSettings.OUTPUTMODE value)
	{
		options(pObj)->MifOutputMode = value;
	}

	internal unsafe static MIFSettings.IMAGEPROCMODE getMifIpMode(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->MifIpMode;
	}

	internal unsafe static void setMifIpMode(XfoDotNetIfObject* pObj, MIFSettings.IMAGEPROCMODE value)
	{
		options(pObj)->MifIpMode = value;
	}

	internal unsafe static int getStartVolume(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->StartVolume;
	}

	internal unsafe static void setStartVolume(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->StartVolume = value;
	}

	internal unsafe static int getEndVolume(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->EndVolume;
	}

	internal unsafe static void setEndVolume(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->EndVolume = value;
	}

	internal unsafe static bool getMultiVolume(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->MultiVolume;
	}

	internal unsafe static void setMultiVolume(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->MultiVolume = value;
	}

	internal unsafe static bool getGdiTextAntialias(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->GdiTextAntialias;
	}

	internal unsafe static void setGdiTextAntialias(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->GdiTextAntialias = value;
	}

	internal unsafe static bool getGdiLineartSmoothing(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->GdiLineartSmoothing;
	}

	internal unsafe static void setGdiLineartSmoothing(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->GdiLineartSmoothing = value;
	}

	internal unsafe static bool getGdiImageSmoothing(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->GdiImageSmoothing;
	}

	internal unsafe static void setGdiImageSmoothing(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->GdiImageSmoothing = value;
	}

	internal unsafe static bool getTwoPassFormatting(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->TwoPassFormatting;
	}

	internal unsafe static void setTwoPassFormatting(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->TwoPassFormatting = value;
	}

	internal unsafe static int getPrnCopies(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PrnCopies;
	}

	internal unsafe static void setPrnCopies(XfoDotNetIfObject* pObj, int value)
	{
		options(pObj)->PrnCopies = value;
	}

	internal unsafe static bool getPrnCollate(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->PrnCollate;
	}

	internal unsafe static void setPrnCollate(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->PrnCollate = value;
	}

	internal unsafe static bool getBatchPrint(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->BatchPrint;
	}

	internal unsafe static void setBatchPrint(XfoDotNetIfObject* pObj, bool value)
	{
		options(pObj)->BatchPrint = value;
	}

	internal unsafe static XfoErrorStreamType getErrorStreamType(XfoDotNetIfObject* pObj)
	{
		return options(pObj)->ErrorStreamType;
	}

	internal unsafe static void setErrorStreamType(XfoDotNetIfObject* pObj, XfoErrorStreamType value)
	{
		options(pObj)->ErrorStreamType = value;
	}
}
