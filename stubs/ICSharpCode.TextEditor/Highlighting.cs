// Replacement for the ICSharpCode.TextEditor library, which no package registry here serves:
// syntax modes read from the .xshd files of a folder, and the colours they give the text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace ICSharpCode.TextEditor.Document
{
    /// <summary>
    /// A colour pair; this replacement draws no bold or italic.
    /// </summary>
    public class HighlightColor
    {
        public HighlightColor(Color color, Color backgroundcolor, bool bold, bool italic)
        {
            Color = color;
            BackgroundColor = backgroundcolor;
        }

        public Color Color { get; }
        public Color BackgroundColor { get; }
    }

    /// <summary>
    /// One syntax mode: its colours by name, its spans (a span with no End stops at the end of the
    /// line) and its keywords. With no mode, only "Default" for plain text.
    /// </summary>
    public class DefaultHighlightingStrategy
    {
        private readonly Dictionary<string, HighlightColor> colors = new();
        private readonly Dictionary<string, string> keywords = new(StringComparer.OrdinalIgnoreCase);
        private readonly List<(string Name, string Begin, string End)> spans = new();

        public DefaultHighlightingStrategy()
        {
            colors["Default"] = new HighlightColor(SystemColors.WindowText, SystemColors.Window, false, false);
        }

        public void SetColorFor(string name, HighlightColor color)
        {
            colors[name] = color;
        }

        internal HighlightColor GetColorFor(string name) => colors[name];

        /// <summary>
        /// Reads an .xshd file: each element with a color attribute names a colour by its name
        /// attribute, or by its own name (Default, Digits); Span holds Begin and End, and each
        /// Key of a KeyWords element takes that element's colour.
        /// </summary>
        internal static (string Name, DefaultHighlightingStrategy Strategy) Load(string fileName)
        {
            var xml = new XmlDocument();
            xml.Load(fileName);
            var strategy = new DefaultHighlightingStrategy();
            foreach (XmlElement element in xml.DocumentElement.GetElementsByTagName("*"))
            {
                string name = element.HasAttribute("name") ? element.GetAttribute("name") : element.Name;
                if (element.HasAttribute("color"))
                {
                    Color back = element.HasAttribute("bgcolor") ? ParseColor(element.GetAttribute("bgcolor")) : Color.Empty;
                    strategy.colors[name] = new HighlightColor(ParseColor(element.GetAttribute("color")), back, false, false);
                }
                if (element.Name == "Span")
                {
                    strategy.spans.Add((name, element["Begin"].InnerText, element["End"]?.InnerText));
                }
                else if (element.Name == "Key")
                {
                    strategy.keywords[element.GetAttribute("word")] = ((XmlElement)element.ParentNode).GetAttribute("name");
                }
            }
            return (xml.DocumentElement.GetAttribute("name"), strategy);
        }

        /// <summary>
        /// A colour name, or # and hex digits: six for RGB, eight for ARGB.
        /// </summary>
        private static Color ParseColor(string text)
        {
            if (!text.StartsWith("#"))
            {
                return Color.FromName(text);
            }
            int argb = int.Parse(text.Substring(1), NumberStyles.HexNumber);
            return Color.FromArgb(text.Length <= 7 ? argb | unchecked((int)0xFF000000) : argb);
        }

        /// <summary>
        /// The parts of the text that have a colour of their own: spans, numbers, and words or
        /// single characters that are keywords.
        /// </summary>
        internal IEnumerable<(int Offset, int Length, Color Color)> Tokens(string text)
        {
            int end;
            for (int i = 0; i < text.Length; i = end)
            {
                var span = spans.FirstOrDefault(s => string.CompareOrdinal(text, i, s.Begin, 0, s.Begin.Length) == 0);
                string name = span.Name;
                if (span.Begin != null)
                {
                    int stop = span.End == null ? text.IndexOf('\n', i) : text.IndexOf(span.End, i + span.Begin.Length, StringComparison.Ordinal);
                    end = stop < 0 ? text.Length : stop + (span.End?.Length ?? 0);
                }
                else if (char.IsLetterOrDigit(text[i]) || text[i] == '_')
                {
                    for (end = i; end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'); end++)
                    {
                    }
                    if (char.IsDigit(text[i]))
                    {
                        name = "Digits";
                    }
                    else
                    {
                        keywords.TryGetValue(text.Substring(i, end - i), out name);
                    }
                }
                else
                {
                    end = i + 1;
                    keywords.TryGetValue(text.Substring(i, 1), out name);
                }
                if (name != null && colors.TryGetValue(name, out HighlightColor color))
                {
                    yield return (i, end - i, color.Color);
                }
            }
        }
    }

    public class FileSyntaxModeProvider
    {
        public FileSyntaxModeProvider(string syntaxModeDirectory)
        {
            Directory = syntaxModeDirectory;
        }

        internal string Directory { get; }
    }

    public class HighlightingManager
    {
        private readonly Dictionary<string, DefaultHighlightingStrategy> modes = new();

        public static HighlightingManager Manager { get; } = new HighlightingManager();

        /// <summary>
        /// Reads the provider's .xshd files anew; a mode read again takes the place of the old.
        /// </summary>
        public void AddSyntaxModeFileProvider(FileSyntaxModeProvider provider)
        {
            foreach (string fileName in System.IO.Directory.GetFiles(provider.Directory, "*.xshd"))
            {
                var (name, strategy) = DefaultHighlightingStrategy.Load(fileName);
                modes[name] = strategy;
            }
        }

        /// <summary>
        /// The mode of that name; plain text for an empty or unknown name.
        /// </summary>
        public DefaultHighlightingStrategy FindHighlighter(string name)
        {
            return name != null && modes.TryGetValue(name, out DefaultHighlightingStrategy strategy) ? strategy : new DefaultHighlightingStrategy();
        }
    }
}
