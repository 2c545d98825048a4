/*
 * Turns a string with a few inline HTML tags (a, b, i, u) into a Xamarin.Forms FormattedString.
 * ProcessHtmlStrings uses a regex to split the raw text into plain and tagged StringSection items,
 * stripping the tags and pulling out href and title values. Convert then makes one Span per
 * section through CreateSpan. Link spans get the brand colour, an underline and a tap recognizer
 * bound to a shared command that opens http links in the browser. When an exception is thrown, it
 * is logged and the unconverted value is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using SolvaNex.Toolkit.Core.Utilities;
using SolvaNex.Toolkit.Core.Extensions;

namespace BathCheck.Forms.Converters
{
    public class HtmlLinkLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value skips formatting and falls through to the return below.
                if (value != null)
                {
                    var returnString = new FormattedString();
                    // Sections arrive in source order: plain text, then tagged text, alternating,
                    // and ending with the remaining plain text.
                    foreach (var section in ProcessHtmlStrings((string) value))
                    {
                        //Hack to remove <br/> tags which have come in,sometimes for some reason
                        if (section.Text.Contains("<br/><br/>"))
                            section.Text = section.Text.Replace("<br/><br/>", "");
                        returnString.Spans.Add(CreateSpan(section));
                    }

                    return returnString;
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }

            // Reached for null input or after a logged failure, so the binding receives the raw
            // text instead of formatted spans.
            return (string) value;
        }

        private Span CreateSpan(StringSection section)
        {
            var returnSpan = new Span
            {
                Text = section.Text
            };

            if (section.IsLink)
            {
                // The whole section is the command parameter, so the command can read its Link
                // when tapped.
                returnSpan.GestureRecognizers.Add(new TapGestureRecognizer {Command = _navigationCommand, CommandParameter = section});
                // Expects the current Application to be App and to hold this resource; if the
                // lookup throws, Convert's catch logs it.
                var linkColor = (Color)(Application.Current as App).Resources["SecondaryBrandColor"];
                returnSpan.TextColor = linkColor;
                returnSpan.TextDecorations = TextDecorations.Underline;
            }

            // ProcessHtmlStrings sets at most one of the four style flags on a section, so these
            // branches do not combine.
            if (section.IsBold)
            {
                returnSpan.FontAttributes = FontAttributes.Bold;
            }

            if (section.IsItalics)
            {
                returnSpan.FontAttributes = FontAttributes.Italic;
            }

            if (section.IsUnderline)
            {
                returnSpan.TextDecorations = TextDecorations.Underline;
            }

            return returnSpan;
        }

        public IList<StringSection> ProcessHtmlStrings(string rawText)
        {
            // Lazy quantifiers keep each match to one element, Singleline lets a tag's content
            // span line breaks, and the \b after b stops <br> from matching as bold.
            var sectionedMatches = Regex.Matches(rawText,
                @"(<a.*?>.*?<\/a>|<b\b.*?>.*?<\/b>|<i.*?>.*?<\/i>|<u.*?>.*?<\/u>)",
                RegexOptions.Singleline);

            var stringSections = new List<StringSection>();

            if (sectionedMatches?.Count > 0)
            {

                //We found a string that needs to be formatted with some embedded html
                //Lets chop it up into sections and format not-so-plain text
                var lastOffset = 0;
                var positionCount = 0;


                foreach (Match match in sectionedMatches)
                {
                    // Worked example: for "Hi <b>you</b>!" the match is at index 3, so this plain
                    // section is "Hi " (length 3). lastOffset becomes 3 + 10 = 13, and the
                    // remainder is "!". Positions come out as 0, 1 and 2. Back-to-back matches
                    // give an empty plain section.
                    var currentStringLength = match.Index - lastOffset;
                    stringSections.Add(new StringSection
                    {
                        Text = rawText.Substring(lastOffset, currentStringLength),
                        Position = positionCount
                    });

                    lastOffset = match.Index + match.Length;
                    positionCount++;

                    //Regular spans
                    var linkMatch = Regex.Match(match.Value, @"(?<=href=\')[\S]+(?=\')");
                    if (!linkMatch.Success)
                    {
                        //when in Android-speak, you need to go a little crazier
                        linkMatch = Regex.Match(match.Value, @"(?<=href=\"")[\S]+(?=\"")");

                        if (!linkMatch.Success)
                        {
                            linkMatch = Regex.Match(match.Value, @"(?<=<a\s+(?:[^>]*?\s+)?href=')[^']*(?=')");
                        }
                    }

                    var htmlString = new StringSection();
                    // Every regex alternative begins with <a, <b, <i or <u, so one of these
                    // branches always replaces the empty section.
                    if (match.Value.StartsWith("<a"))
                    {
                        htmlString = new StringSection
                        {
                            Position = positionCount,
                            IsLink = true,
                            Link = linkMatch?.Value,
                            Text = Regex.Replace(match.Value, "<.*?>", string.Empty)
                        };
                    }
                    else if (match.Value.StartsWith("<b"))
                    {
                        htmlString = new StringSection
                        {
                            Position = positionCount,
                            IsBold = true,
                            Link = linkMatch?.Value,
                            Text = Regex.Replace(match.Value, "<.*?>", string.Empty)
                        };
                    }
                    else if (match.Value.StartsWith("<i"))
                    {
                        htmlString = new StringSection
                        {
                            Position = positionCount,
                            IsItalics = true,
                            Link = linkMatch?.Value,
                            Text = Regex.Replace(match.Value, "<.*?>", string.Empty)
                        };
                    }
                    else if (match.Value.StartsWith("<u"))
                    {
                        htmlString = new StringSection
                        {
                            Position = positionCount,
                            IsUnderline = true,
                            Link = linkMatch?.Value,
                            Text = Regex.Replace(match.Value, "<.*?>", string.Empty)
                        };
                    }

                    // Reads the title attribute, trying single quotes first and then double
                    // quotes.
                    var titleMatch = Regex.Match(match.Value, @"(?<=title=\')[\S]+(?=\')");
                    if (!titleMatch.Success)
                    {
                        //when in Android-speak, you need to go a little crazier
                        titleMatch = Regex.Match(match.Value, @"(?<=title=\"")[\S]+(?=\"")");
                    }

                    htmlString.Title = titleMatch?.Value;

                    stringSections.Add(htmlString);

                    positionCount++;
                }


                //Add the remainder of the string
                stringSections.Add(new StringSection
                {
                    Text = rawText.Substring(lastOffset),
                    Position = positionCount
                });

                return stringSections;
            }
            else
            {
                // With no tags, the text is returned as one plain section at Position 0.
                stringSections.Add(new StringSection { Text = rawText });
                return stringSections;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// One command instance is shared by every link span from this converter. Links that do not
        /// start with "http" are ignored when tapped.
        /// </summary>
        private ICommand _navigationCommand =
            new Command<StringSection>(
                async link =>
                {
                    if (link.Link.StartsWithIgnoreCase("http"))
                    {
                        await Browser.OpenAsync(new Uri(link.Link.ToString()));
                    }
                });

        /// <summary>
        /// Equality and hashing use Text alone, so two sections with the same text but different
        /// styling or links count as equal.
        /// </summary>
        public class StringSection : IEqualityComparer<StringSection>
        {
            public string Text { get; set; }
            public string Link { get; set; }

            public string Title { get; set; }
            public bool IsLink { get; set; }
            public bool IsBold { get; set; }
            public bool IsItalics { get; set; }
            public bool IsUnderline { get; set; }
            /// <summary>
            /// Index of the section in the order it was produced, counting plain and tagged
            /// sections alike.
            /// </summary>
            public int Position { get; set; }

            public bool Equals(StringSection x, StringSection y)
            {
                return x.Text.Equals(y.Text);
            }

            public int GetHashCode(StringSection obj)
            {
                return obj.Text.GetHashCode();
            }

        }
    }
}
