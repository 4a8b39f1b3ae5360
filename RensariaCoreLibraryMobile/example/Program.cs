// A short example of the library: encodes and decodes the text given on the command line, shows a date range,
// strips HTML tags and, when given a service URL, a web method and its form, calls that method.
using System;
using Rensaria.CoreLibrary.Mobile;

class Example
{
    static void Main(string[] args)
    {
        string text = args.Length > 0 ? args[0] : "Open: 10% off at <b>www.example.com</b>?";
        string encoded = Text.EndcodeText(text);
        Console.WriteLine("encoded: " + encoded);
        Console.WriteLine("decoded: " + Text.DecodeText(encoded));
        Console.WriteLine("no tags: " + Text.RemoveHtmlTags(text));
        Console.WriteLine("expo:    " + Text.GetReadingDateDuration(new DateTime(2026, 12, 18), new DateTime(2026, 12, 21)));
        if (args.Length > 3)
            Console.WriteLine("service: " + Services.callservice(args[1], args[2], args[3]));
    }
}
