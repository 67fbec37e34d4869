/*
 * Tests the TypeConverter that TypeDescriptor finds for PSFont. Text written by ConvertToString
 * parses back to an equal font, and malformed text raises NotSupportedException with the reason.
 * An InstanceDescriptor rebuilds an equal font, both through Invoke and through ConvertFrom.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Linq;

using daldenia.PSResourceLib.Drawing;
using Xunit;

namespace daldenia.PSResourceLib.Tests {
	public class PSFontConverterTests {
		readonly TypeConverter converter_ = TypeDescriptor.GetConverter(typeof(PSFont));

		[Fact]
		public void TextFormIsReadBack() {
			PSFont round = new PSFont(SpecialFontType.RoundGothic, 12, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
			string text = converter_.ConvertToString(round);
			// The text form is the special type or family, then the size with a unit suffix, then
			// each style flag, all separated by commas; a pixel unit prints as "px".
			Assert.Equal("RoundGothic, 12px, Bold, Italic, Underline, Strikeout", text);
			Assert.Equal(round, converter_.ConvertFrom(text));

			// With no unit suffix the size is read as points, as the Unit and ToString checks
			// show.
			PSFont solid = (PSFont)converter_.ConvertFrom("SolidGothic, 9");
			Assert.Equal("VELROMEX_Gothic", solid.FontFamily.Name);
			Assert.Equal(GraphicsUnit.Point, solid.Unit);
			Assert.Equal("SolidGothic, 9pt", solid.ToString());

			string family = FontFamily.GenericSansSerif.Name;
			// The "f" suffix also reads as points, and style names match without regard to case,
			// since "italic" prints back as Italic.
			PSFont ordinary = (PSFont)converter_.ConvertFrom(family + ", 2.5f, italic");
			Assert.Equal(family + ", 2.5pt, Italic", ordinary.ToString());
			Assert.Equal(GraphicsUnit.Inch, ((PSFont)converter_.ConvertFrom(family + ", 1inch")).Unit);

			// Empty text yields null instead of an exception.
			Assert.Null(converter_.ConvertFrom(""));
		}

		[Theory]
		[InlineData("RoundGothic", "few arguments")]
		[InlineData("RoundGothic, big", "invalid size unit format")]
		[InlineData("RoundGothic, 12em", "unknown unit type : em")]
		[InlineData("RoundGothic, 12px, Wavy", "invalid style : Wavy")]
		public void BadTextIsRefused(string text, string fault) {
			// The cases cover a single field, a non-numeric size, an unknown unit suffix and an
			// unknown style name; each message names its reason.
			NotSupportedException e = Assert.Throws<NotSupportedException>(() => converter_.ConvertFrom(text));
			Assert.Contains(fault, e.Message);
		}

		[Fact]
		public void InstanceDescriptorBuildsAnEqualFont() {
			foreach (Type type in new[] { typeof(string), typeof(PSFont), typeof(InstanceDescriptor) }) {
				Assert.True(converter_.CanConvertTo(type));
				Assert.True(converter_.CanConvertFrom(type));
			}

			PSFont round = new PSFont(SpecialFontType.RoundGothic, 12, FontStyle.Bold, GraphicsUnit.Point);
			InstanceDescriptor descriptor = (InstanceDescriptor)converter_.ConvertTo(round, typeof(InstanceDescriptor));
			// For a special font, the descriptor's first constructor argument is the
			// SpecialFontType value rather than a name string.
			Assert.Equal(typeof(SpecialFontType), descriptor.Arguments.Cast<object>().First().GetType());
			Assert.Equal(round, descriptor.Invoke());

			PSFont ordinary = new PSFont(FontFamily.GenericSansSerif.Name, 10, FontStyle.Italic);
			descriptor = (InstanceDescriptor)converter_.ConvertTo(ordinary, typeof(InstanceDescriptor));
			Assert.Equal(ordinary.Name, descriptor.Arguments.Cast<object>().First());
			Assert.Equal(ordinary, descriptor.Invoke());
			// ConvertFrom also accepts a descriptor and returns the font it builds.
			Assert.Equal(ordinary, converter_.ConvertFrom(descriptor));
		}
	}
}
