/*
 * Renders one input file to an output file through XfoObj and prints a line for each formatted and
 * rendered page. It returns 2 when fewer than two arguments are given and 1 when Render throws
 * XfoException. Other exceptions, such as a missing file, are not caught.
 */
using System;
using System.IO;
using XfoDotNetCtl;

// Renders an input file to an output file: Example <input> <output> [device] [stylesheet]
class Program
{
	static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.Error.WriteLine("usage: Example <input> <output> [device] [stylesheet]");
			return 2;
		}
		// With no third argument the device is "@PDF", the same default that the Render overloads
		// without a device use.
		string device = args.Length > 2 ? args[2] : "@PDF";
		using (XfoObj xfo = new XfoObj())
		using (Stream input = File.OpenRead(args[0]))
		using (Stream output = File.Create(args[1]))
		{
			xfo.OnFormatPage += pageNumber =>
			{
				Console.WriteLine("formatted page " + pageNumber);
				return 0;
			};
			xfo.OnRenderPage += (pageNumber, page, width, height) =>
			{
				Console.WriteLine("rendered page " + pageNumber + ": " + page.Length + " bytes, " + width + " x " + height + " pt");
				return 0;
			};
			try
			{
				// A fourth argument selects the overload that runs the given stylesheet before the
				// engine sees the result.
				if (args.Length > 3)
				{
					using (Stream stylesheet = File.OpenRead(args[3]))
					{
						xfo.Render(input, stylesheet, output, device);
					}
				}
				else
				{
					xfo.Render(input, output, device);
				}
			}
			catch (XfoException e)
			{
				Console.Error.WriteLine("error level " + e.ErrorLevel + ", code " + e.ErrorCode + ": " + e.Message);
				return 1;
			}
			Console.WriteLine(xfo.FormattedPages + " pages formatted");
		}
		return 0;
	}
}
