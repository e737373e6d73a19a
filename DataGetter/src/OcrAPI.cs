using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace OCR
{
    /// <summary>
    /// Reads a one-line image of characters (a phone or fax number drawn as a picture) by cutting
    /// it into glyphs at blank columns and matching each glyph against the reference patterns.
    /// A glyph that matches no pattern closely enough is left out of the result.
    /// </summary>
    public class OcrAPI
    {
        /// <summary>
        /// Share of pixels that must agree for a glyph to be read as a pattern.
        /// </summary>
        private const double kMinMatchRate = 0.85;

        /// <summary>
        /// Reference glyph images and the text each one stands for. A pattern is drawn dark on a
        /// light ground; its blank columns at the left and right are ignored.
        /// </summary>
        public Dictionary<Bitmap, string> referencePatterns { get; private set; }

        public OcrAPI()
        {
            referencePatterns = new Dictionary<Bitmap, string>();
        }

        public string recognize(Bitmap image)
        {
            bool[,] dots = toDots(image);
            List<KeyValuePair<bool[,], string>> patterns = new List<KeyValuePair<bool[,], string>>();
            foreach (KeyValuePair<Bitmap, string> pair in referencePatterns)
            {
                bool[,] pattern = toDots(pair.Key);
                int left = 0, right = pattern.GetLength(0) - 1;
                while (left <= right && isBlankColumn(pattern, left)) left++;
                while (right >= left && isBlankColumn(pattern, right)) right--;
                if (left <= right)
                {
                    patterns.Add(new KeyValuePair<bool[,], string>(cut(pattern, left, right - left + 1), pair.Value));
                }
            }

            StringBuilder result = new StringBuilder();
            int width = dots.GetLength(0);
            for (int x = 0; x < width; x++)
            {
                if (isBlankColumn(dots, x))
                {
                    continue;
                }
                int start = x;
                while (x < width && !isBlankColumn(dots, x)) x++;
                bool[,] glyph = cut(dots, start, x - start);

                string best = null;
                double bestRate = kMinMatchRate;
                foreach (KeyValuePair<bool[,], string> pattern in patterns)
                {
                    double rate = matchRate(glyph, pattern.Key);
                    if (rate >= bestRate)
                    {
                        bestRate = rate;
                        best = pattern.Value;
                    }
                }
                result.Append(best);
            }
            return result.ToString();
        }

        /// <summary>
        /// The best share of agreeing pixels with the pattern laid over the glyph at every height;
        /// 0 when the widths differ or the pattern is taller than the image.
        /// </summary>
        private static double matchRate(bool[,] glyph, bool[,] pattern)
        {
            int width = pattern.GetLength(0), height = pattern.GetLength(1);
            if (glyph.GetLength(0) != width || glyph.GetLength(1) < height)
            {
                return 0;
            }
            int glyphDots = 0;
            for (int x = 0; x < width; x++)
                for (int y = 0; y < glyph.GetLength(1); y++)
                    if (glyph[x, y]) glyphDots++;

            double best = 0;
            for (int top = 0; top + height <= glyph.GetLength(1); top++)
            {
                int same = 0, inside = 0;
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        if (glyph[x, top + y] == pattern[x, y]) same++;
                        if (glyph[x, top + y]) inside++;
                    }
                }
                // Dark dots of the glyph outside the pattern's rows count against the match.
                double rate = (double)(same - (glyphDots - inside)) / (width * height);
                best = Math.Max(best, rate);
            }
            return best;
        }

        private static bool[,] toDots(Bitmap image)
        {
            bool[,] dots = new bool[image.Width, image.Height];
            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    Color c = image.GetPixel(x, y);
                    dots[x, y] = c.A >= 128 && c.GetBrightness() < 0.5f;
                }
            }
            return dots;
        }

        private static bool isBlankColumn(bool[,] dots, int x)
        {
            for (int y = 0; y < dots.GetLength(1); y++)
            {
                if (dots[x, y]) return false;
            }
            return true;
        }

        private static bool[,] cut(bool[,] dots, int left, int width)
        {
            bool[,] part = new bool[width, dots.GetLength(1)];
            for (int x = 0; x < width; x++)
                for (int y = 0; y < dots.GetLength(1); y++)
                    part[x, y] = dots[left + x, y];
            return part;
        }
    }
}
