using System;
using System.Text;
using Charactor_to_code_for_SRWF;

namespace C2C4FExample
{
    /// <summary>
    /// Encodes the text on the command line with both of C2C4F's methods and prints the hex
    /// codes, the bytes and the characters that have no code.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            string text = string.Join(" ", args);
            C2C4F c2c = new C2C4F();
            string[] codes = c2c.chara2code(text);
            object[] bytes = c2c.chara2byte(text);
            Console.WriteLine("codes:");
            Console.WriteLine(codes[0]);
            Console.WriteLine("bytes: " + BitConverter.ToString((byte[])bytes[0]));
            Console.WriteLine("missing: " + codes[1] + " / " + bytes[1]);
        }
    }
}
