// Stands in for Small Basic's library (Microsoft.SmallBasic.Library), which no package registry serves.
// It holds only the members that src/Program.cs calls, and works on the console's standard input and output.
using System;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    public struct Primitive
    {
        private readonly string text;

        private Primitive(string text)
        {
            this.text = text;
        }

        public static implicit operator Primitive(string text)
        {
            return new Primitive(text);
        }

        public static implicit operator Primitive(int number)
        {
            return FromNumber(number);
        }

        public static Primitive operator +(Primitive left, Primitive right)
        {
            decimal a, b;
            if (left.TryNumber(out a) && right.TryNumber(out b))
            {
                return FromNumber(a + b);
            }
            return new Primitive(left.ToString() + right.ToString());
        }

        public static Primitive operator -(Primitive left, Primitive right)
        {
            decimal a, b;
            left.TryNumber(out a);
            right.TryNumber(out b);
            return FromNumber(a - b);
        }

        public static bool operator ==(Primitive left, Primitive right)
        {
            return Compare(left, right) == 0;
        }

        public static bool operator !=(Primitive left, Primitive right)
        {
            return Compare(left, right) != 0;
        }

        public static bool operator <=(Primitive left, Primitive right)
        {
            return Compare(left, right) <= 0;
        }

        public static bool operator >=(Primitive left, Primitive right)
        {
            return Compare(left, right) >= 0;
        }

        public override string ToString()
        {
            return text ?? "";
        }

        private static int Compare(Primitive left, Primitive right)
        {
            decimal a, b;
            if (left.TryNumber(out a) && right.TryNumber(out b))
            {
                return a.CompareTo(b);
            }
            return string.CompareOrdinal(left.ToString(), right.ToString());
        }

        private bool TryNumber(out decimal number)
        {
            return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        private static Primitive FromNumber(decimal number)
        {
            return new Primitive(number.ToString(CultureInfo.InvariantCulture));
        }
    }

    public static class TextWindow
    {
        public static void Write(Primitive data)
        {
            Console.Write(data.ToString());
        }

        public static void WriteLine(Primitive data)
        {
            Console.WriteLine(data.ToString());
        }

        public static Primitive Read()
        {
            return Console.ReadLine();
        }

        public static void Clear()
        {
            Console.Clear();
        }

        public static void PauseIfVisible()
        {
            // Always prints the prompt and then waits for a whole input line. Small Basic's
            // PauseIfVisible waits only while the text window is shown, and then for a single key
            // press.
            WriteLine("Press any key to continue...");
            Read();
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
        }

        public static void EndProgram()
        {
            Console.Out.Flush();
        }
    }
}
