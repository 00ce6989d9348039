// Stand-in for Microsoft Small Basic's runtime library (Microsoft.SmallBasic.Library), which no registry serves.
// It holds only the members that this project calls; the graphics window is not rebuilt: shapes and the mouse
// are positions kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SmallBasicTypeAttribute : Attribute
    {
    }

    public struct Primitive
    {
        private readonly string text;

        private Primitive(string text)
        {
            this.text = text;
        }

        private string Text
        {
            get { return text ?? ""; }
        }

        private bool TryGetNumber(out decimal number)
        {
            return decimal.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        internal decimal Number
        {
            get
            {
                decimal number;
                TryGetNumber(out number);
                return number;
            }
        }

        public static implicit operator Primitive(string text)
        {
            return new Primitive(text);
        }

        public static implicit operator Primitive(decimal number)
        {
            return new Primitive(number.ToString(CultureInfo.InvariantCulture));
        }

        public static implicit operator string(Primitive primitive)
        {
            return primitive.Text;
        }

        public static Primitive operator +(Primitive first, Primitive second)
        {
            decimal firstNumber;
            decimal secondNumber;
            if (first.TryGetNumber(out firstNumber) && second.TryGetNumber(out secondNumber))
            {
                return firstNumber + secondNumber;
            }
            return string.Concat(first.Text, second.Text);
        }

        public static Primitive operator -(Primitive first, Primitive second)
        {
            return first.Number - second.Number;
        }

        public static bool operator <(Primitive first, Primitive second)
        {
            return first.Number < second.Number;
        }

        public static bool operator >(Primitive first, Primitive second)
        {
            return first.Number > second.Number;
        }

        public static bool operator ==(Primitive first, Primitive second)
        {
            return first.Text == second.Text;
        }

        public static bool operator !=(Primitive first, Primitive second)
        {
            return first.Text != second.Text;
        }

        public override bool Equals(object obj)
        {
            return obj is Primitive && this == (Primitive)obj;
        }

        public override int GetHashCode()
        {
            return Text.GetHashCode();
        }

        public override string ToString()
        {
            return Text;
        }

        public static Primitive ConvertFromMap(Dictionary<Primitive, Primitive> map)
        {
            string array = "";
            foreach (KeyValuePair<Primitive, Primitive> pair in map)
            {
                array += pair.Key.Text + "=" + pair.Value.Text + ";";
            }
            return array;
        }
    }

    public static class Shapes
    {
        private static readonly Dictionary<string, decimal[]> positions = new Dictionary<string, decimal[]>();

        /// <summary>
        /// The width and height are ignored, and the shape starts at (0,0) with nothing drawn,
        /// whereas Small Basic draws a rectangle of that size.
        /// </summary>
        public static Primitive AddRectangle(Primitive width, Primitive height)
        {
            string name = "Rectangle" + (positions.Count + 1);
            positions[name] = new decimal[2];
            return name;
        }

        public static void Move(Primitive shapeName, Primitive x, Primitive y)
        {
            positions[shapeName] = new decimal[] { x.Number, y.Number };
        }

        public static Primitive GetLeft(Primitive shapeName)
        {
            return positions[shapeName][0];
        }

        public static Primitive GetTop(Primitive shapeName)
        {
            return positions[shapeName][1];
        }
    }

    public static class GraphicsWindow
    {
        /// <summary>
        /// These are plain stored values that callers can set, whereas in Small Basic the mouse
        /// position is read-only and follows the real pointer.
        /// </summary>
        public static Primitive MouseX { get; set; }

        public static Primitive MouseY { get; set; }
    }

    public static class Program
    {
        public static Primitive Directory
        {
            get { return System.IO.Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory); }
        }

        public static void Delay(Primitive milliSeconds)
        {
            Thread.Sleep((int)milliSeconds.Number);
        }
    }

    public static class File
    {
        public static Primitive DeleteDirectory(Primitive directoryPath)
        {
            try
            {
                System.IO.Directory.Delete(directoryPath, true);
                return "SUCCESS";
            }
            catch
            {
                return "FAILED";
            }
        }
    }

    public static class TextWindow
    {
        public static void WriteLine(Primitive data)
        {
            Console.WriteLine(data);
        }

        public static void PauseIfVisible()
        {
            // Nothing in the stand-in shows the text window, so there is no key to wait for.
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
            // The stand-in has no window or dispatcher to set up.
        }

        public static void EndProgram()
        {
            // Nor any to close.
        }
    }
}
