using System;
using AnnotationExtraction;

namespace Example
{
    /// <summary>
    /// Plays the COM client's part: creates IXProcessAnnotation, parses one annotation and prints
    /// every property of the attribute record it returns.
    /// Usage: dotnet run --project example -- &lt;type&gt; &lt;ocr text&gt; [decimal separator]
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <type> <ocr text> [decimal separator]");
                return 2;
            }

            IIXProcessAnnotation processor = new IXProcessAnnotation();
            IIXAnnotationAttribute attribute = processor.parseOCRresult(args[1], "1", "1", args[0], args.Length > 2 ? args[2] : ".");

            foreach (var property in typeof(IIXAnnotationAttribute).GetProperties())
            {
                Console.WriteLine(property.Name + ": " + property.GetValue(attribute));
            }

            return 0;
        }
    }
}
