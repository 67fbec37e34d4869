/*
 * Checks how PSFont picks its family. The special types load their embedded families, any other
 * name gives an ordinary font, and Default resolves through the static DefaultFontType. It also
 * checks that clones, resizing and conversion to and from Font keep the font, and that metric
 * calls forward to the underlying Font. The test that changes DefaultFontType restores it in a
 * finally block.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using daldenia.PSResourceLib.Drawing;
using Xunit;

// PSFont.DefaultFontType は static なので、テストを並列に走らせない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace daldenia.PSResourceLib.Tests {
	public class PSFontTests {
		[Fact]
		public void BuiltInFontsLoadTheEmbeddedFamilies() {
			// A special font's Name is the enum name, while FontFamily is the embedded family.
			PSFont round = new PSFont(SpecialFontType.RoundGothic, 12);
			Assert.Equal("VELROMEX_RGothic", round.FontFamily.Name);
			Assert.Equal("RoundGothic", round.Name);

			// A name string equal to a special type's name selects that type, as the enum
			// constructor does.
			PSFont solid = new PSFont("SolidGothic", 12, FontStyle.Bold);
			Assert.Equal("VELROMEX_Gothic", solid.FontFamily.Name);
			Assert.Equal(SpecialFontType.SolidGothic, solid.SpecialFontType);
			Assert.Equal(FontStyle.Bold, solid.Style);

			// Unknown marks ordinary fonts and cannot be used to build one.
			Assert.Throws<ArgumentException>(() => new PSFont(SpecialFontType.Unknown, 12));
		}

		[Fact]
		public void DefaultFollowsDefaultFontType() {
			// This assumes the starting value is SolidGothic, which the finally block restores for
			// later tests.
			Assert.Equal(SpecialFontType.SolidGothic, PSFont.DefaultFontType);
			Assert.Equal("VELROMEX_Gothic", new PSFont("Default", 12).FontFamily.Name);
			try {
				PSFont.DefaultFontType = SpecialFontType.RoundGothic;
				// Default keeps the name "Default" but takes its family from whatever
				// DefaultFontType holds when the font is built.
				PSFont byType = new PSFont(SpecialFontType.Default, 12);
				Assert.Equal("VELROMEX_RGothic", byType.FontFamily.Name);
				Assert.Equal("Default", byType.Name);
				Assert.Equal("VELROMEX_RGothic", new PSFont("Default", 12).FontFamily.Name);

				// Unknown and Default are both refused as the default, and a refused set leaves
				// the earlier value in place.
				Assert.Throws<ArgumentException>(() => PSFont.DefaultFontType = SpecialFontType.Unknown);
				Assert.Throws<ArgumentException>(() => PSFont.DefaultFontType = SpecialFontType.Default);
				Assert.Equal(SpecialFontType.RoundGothic, PSFont.DefaultFontType);
			}
			finally {
				PSFont.DefaultFontType = SpecialFontType.SolidGothic;
			}
		}

		[Fact]
		public void OtherFamiliesGiveOrdinaryFonts() {
			string family = FontFamily.GenericSansSerif.Name;

			// A family that is not a special type gives SpecialFontType.Unknown, with Name equal
			// to the family name.
			PSFont byName = new PSFont(family, 10, GraphicsUnit.Point);
			Assert.Equal(SpecialFontType.Unknown, byName.SpecialFontType);
			Assert.Equal(family, byName.Name);
			Assert.Equal(family, byName.FontFamily.Name);
			Assert.Equal(GraphicsUnit.Point, byName.Unit);

			PSFont byFamily = new PSFont(FontFamily.GenericSansSerif, 10);
			Assert.Equal(SpecialFontType.Unknown, byFamily.SpecialFontType);
			Assert.Equal(family, byFamily.Name);
		}

		[Fact]
		public void CopiesAndConversionsKeepTheFont() {
			PSFont round = new PSFont(SpecialFontType.RoundGothic, 12, FontStyle.Italic, GraphicsUnit.Point);
			PSFont ordinary = new PSFont(FontFamily.GenericSansSerif.Name, 10);
			foreach (PSFont psFont in new[] { round, ordinary }) {
				PSFont clone = (PSFont)psFont.Clone();
				Assert.Equal(psFont, clone);
				Assert.Equal(psFont.GetHashCode(), clone.GetHashCode());
			}
			Assert.NotEqual(round, ordinary);

			// This constructor copies the type, style and unit of an existing PSFont and replaces
			// only the size.
			PSFont larger = new PSFont(round, 20);
			Assert.Equal(new PSFont(SpecialFontType.RoundGothic, 20, FontStyle.Italic, GraphicsUnit.Point), larger);

			Font font = round;
			Assert.Equal("VELROMEX_RGothic", font.FontFamily.Name);
			Assert.Equal(12, font.Size);

			// Converting from Font keeps the family name and size, but the result has Regular
			// style and Pixel unit whatever the source had.
			PSFont fromFont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold, GraphicsUnit.Point);
			Assert.Equal(FontFamily.GenericSansSerif.Name, fromFont.Name);
			Assert.Equal(9, fromFont.Size);
			Assert.Equal(FontStyle.Regular, fromFont.Style);
			Assert.Equal(GraphicsUnit.Pixel, fromFont.Unit);

			// Both implicit conversions map null to null.
			Assert.Null((Font)(PSFont)null);
			Assert.Null((PSFont)(Font)null);
		}

		[Fact]
		public void MetricsPassThroughToTheFont() {
			// libgdiplus は PrivateFontCollection のフォントを測れないので、通常のフォントで確かめる
			PSFont psFont = new PSFont(FontFamily.GenericSansSerif.Name, 16);
			// Each metric is compared with the same call on the Font the PSFont converts to.
			Font font = psFont;
			Assert.True(psFont.Height > 0);
			Assert.Equal(font.Height, psFont.Height);
			Assert.Equal(font.GetHeight(), psFont.GetHeight());
			Assert.Equal(font.GetHeight(72), psFont.GetHeight(72));
			Assert.NotEqual(IntPtr.Zero, psFont.ToHfont());
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap)) {
				Assert.Equal(font.GetHeight(graphics), psFont.GetHeight(graphics));
				LogFont logFont = new LogFont();
				psFont.ToLogFont(logFont, graphics);
				Assert.Equal(font.Name, logFont.lfFaceName);
				Assert.NotEqual(0, logFont.lfHeight);
			}
		}

		/// <summary>
		/// A managed copy of the Win32 LOGFONT layout for ToLogFont to fill. The field order and
		/// the 32-character face name must match that layout, and CharSet.Auto picks the width of
		/// the face name's characters.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		class LogFont {
			public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
			public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		}
	}
}
