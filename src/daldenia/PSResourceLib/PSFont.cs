/*
 * Wraps a System.Drawing Font with a SpecialFontType tag so the names RoundGothic, SolidGothic and
 * Default can stand for the fonts FontManager embeds. The string and SpecialFontType constructors
 * resolve these names through FontManager.Instance.CreateFont, and Default follows the static
 * DefaultFontType as it is when the font is built. Name reports the tag rather than the real
 * family for tagged fonts. ToString and fromString turn a font into and out of text such as
 * "RoundGothic, 12px, Bold", which PSFontConverter relies on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;


using daldenia.PSFontManageLib;



namespace daldenia.PSResourceLib.Drawing
{
	public enum SpecialFontType {
		Unknown = 0,
		RoundGothic = 1,
		SolidGothic = 2,
		Default = 3,
	}

	[TypeConverter(typeof(PSFontConverter))]
	[Serializable()]
	public sealed class PSFont : IDisposable, ICloneable {

		private Font font_;
		SpecialFontType specialFontType_;

		private static SpecialFontType defaultFontType_ = SpecialFontType.SolidGothic;
		/// <summary>
		/// The setter accepts only RoundGothic or SolidGothic, so a Default font always resolves to
		/// one of the two; existing fonts keep what they were built with, but a later Clone of a
		/// Default font uses the new value.
		/// </summary>
		public static SpecialFontType DefaultFontType {
			get { return defaultFontType_; }
			set {
				if (value != SpecialFontType.RoundGothic && value != SpecialFontType.SolidGothic)
					throw new ArgumentException();
				defaultFontType_ = value;
			}
		}

		#region constructor

		public PSFont(FontFamily family, float emSize)
			:this (family, emSize, FontStyle.Regular, GraphicsUnit.Pixel)
		{
		}

		public PSFont(FontFamily family, float emSize, FontStyle style)
			:this (family, emSize, style, GraphicsUnit.Pixel)
		{
		}

		public PSFont(FontFamily family, float emSize, GraphicsUnit unit)
			:this (family, emSize, FontStyle.Regular, unit)
		{
		}

		/// <summary>
		/// The family is used directly, without FontManager; the font is tagged only when the
		/// family's actual name equals an enum name such as "RoundGothic", otherwise the tag keeps
		/// its Unknown default.
		/// </summary>
		public PSFont(FontFamily family, float emSize, FontStyle style, GraphicsUnit unit) {
			this.font_ = new Font(family, emSize, style, unit);

			if(font_.Name == SpecialFontType.RoundGothic.ToString()) {
				this.specialFontType_ = SpecialFontType.RoundGothic;
			}
			else if(font_.Name == SpecialFontType.SolidGothic.ToString()) {
				this.specialFontType_ = SpecialFontType.SolidGothic;
			}
		}

		public PSFont(string familyName, float emSize)
			:this (familyName, emSize, FontStyle.Regular, GraphicsUnit.Pixel)
		{
		}

		public PSFont(string familyName, float emSize, GraphicsUnit unit)
			:this (familyName, emSize, FontStyle.Regular, unit)
		{
		}

		public PSFont(string familyName, float emSize, FontStyle style)
			:this (familyName, emSize, style, GraphicsUnit.Pixel)
		{
		}

		/// <summary>
		/// Tag names are mapped to FontManager's names before CreateFont; any other name, including
		/// MaruFontName itself, passes through and is tagged Unknown. Example: "Default" with
		/// DefaultFontType SolidGothic requests KakuFontName but keeps the Default tag.
		/// </summary>
		public PSFont(string familyName, float emSize, FontStyle style, GraphicsUnit unit) {
			if (familyName == SpecialFontType.RoundGothic.ToString()) {
				familyName = FontManager.Instance.MaruFontName;
				specialFontType_ = SpecialFontType.RoundGothic;
			}
			else if (familyName == SpecialFontType.SolidGothic.ToString()) {
				familyName = FontManager.Instance.KakuFontName;
				specialFontType_ = SpecialFontType.SolidGothic;
			}
			else if (familyName == SpecialFontType.Default.ToString()) {
				switch (DefaultFontType) {
					case SpecialFontType.RoundGothic:
						familyName = FontManager.Instance.MaruFontName;
						break;
					case SpecialFontType.SolidGothic:
						familyName = FontManager.Instance.KakuFontName;
						break;
					default:
						throw new ApplicationException();
				}
				specialFontType_ = SpecialFontType.Default;
			}
			else {
				specialFontType_ = SpecialFontType.Unknown;
			}
			
			font_ = FontManager.Instance.CreateFont(familyName, emSize, style, unit);
		}

		public PSFont(SpecialFontType fontType, float emSize)
			:this (fontType, emSize, FontStyle.Regular, GraphicsUnit.Pixel)
		{
		}

		public PSFont(SpecialFontType fontType, float emSize, GraphicsUnit unit)
			:this (fontType, emSize, FontStyle.Regular, unit)
		{
		}

		public PSFont(SpecialFontType fontType, float emSize, FontStyle style)
			:this (fontType, emSize, style, GraphicsUnit.Pixel)
		{
		}

		/// <summary>
		/// Unknown or any value outside the enum throws ArgumentException; the stored tag is the
		/// argument itself, so Default stays Default instead of becoming the type it resolved to.
		/// </summary>
		public PSFont(SpecialFontType fontType, float emSize, FontStyle style, GraphicsUnit unit) {
			if (fontType == SpecialFontType.RoundGothic || (fontType == SpecialFontType.Default && defaultFontType_ == SpecialFontType.RoundGothic)) {
				font_ = FontManager.Instance.CreateFont(FontManager.Instance.MaruFontName, emSize, style, unit);
			} else if (fontType == SpecialFontType.SolidGothic || (fontType == SpecialFontType.Default && defaultFontType_ == SpecialFontType.SolidGothic)) {
				font_ = FontManager.Instance.CreateFont(FontManager.Instance.KakuFontName, emSize, style, unit);
			}
			else {
				throw new ArgumentException();
			}
			specialFontType_ = fontType;
		}

		/// <summary>
		/// Rebuilds through Name, so a tagged prototype is recreated from its tag and Default
		/// re-resolves against the current DefaultFontType; the temporary wrapper's Font object is
		/// taken over as is.
		/// </summary>
		public PSFont(PSFont prototype, float size) {
			PSFont n = new PSFont(prototype.Name, size, prototype.Style, prototype.Unit);
			this.font_ = n.font_;
			this.specialFontType_ = n.SpecialFontType;
		}

		/// <summary>
		/// Returns the wrapped Font itself, so disposing this PSFont also disposes the Font callers
		/// received.
		/// </summary>
		public static implicit operator Font(PSFont psFont) {
			if (psFont == null) {
				return null;
			}

			return psFont.font_;
		}
		/// <summary>
		/// Only name and size carry over; style becomes Regular and unit Pixel whatever the source
		/// had.
		/// </summary>
		public static implicit operator PSFont(Font font) {
			if (font != null) {
				return new PSFont(font.Name, font.Size, FontStyle.Regular, GraphicsUnit.Pixel);
			}
			return null;
		}
	#endregion

		/// <summary>
		/// Repeated calls are harmless, but afterwards every member that reads font_ throws
		/// NullReferenceException.
		/// </summary>
		public void Dispose()
		{
			if (this.font_ != null)
			{
				this.font_.Dispose();
				this.font_ = null;
			}
		}

		public object Clone(){
			if (this.SpecialFontType != SpecialFontType.Unknown) {
				return new PSFont(this.SpecialFontType, this.Size, this.Style, this.Unit);
			}
			else {
				return new PSFont(this.Name, this.Size, this.Style, this.Unit);
			}
		}

		#region public propaty
		public FontFamily FontFamily {
			get { return font_.FontFamily; }
		}
		public bool Bold {
			get { return font_.Bold; }
		}
		public byte GdiCharSet {
			get { return font_.GdiCharSet; }
		}
		public bool GdiVerticalFont {
			get { return font_.GdiVerticalFont; }
		}
		public bool Italic {
			get { return font_.Italic; }
		}
		public SpecialFontType SpecialFontType {
			get { return specialFontType_; }
		}
		/// <summary>
		/// Tagged fonts report the tag, e.g. "Default", so ToString, Clone and the copy constructor
		/// can rebuild the tag from it.
		/// </summary>
		public string Name {
			get { 
				if (SpecialFontType != SpecialFontType.Unknown) {
					return SpecialFontType.ToString();
				}
				else {
					return font_.Name;
				}
			}
		}
		public string OriginalFontName {
			get { return font_.OriginalFontName; }
		}
		public bool Strikeout {
			get { return font_.Strikeout; }
		}
		public bool Underline {
			get { return font_.Underline; }
		}
		public FontStyle Style {
			get { return font_.Style; }
		}
		public float Size {
			get { return font_.Size; }
		}
		public float SizeInPoints {
			get { return font_.SizeInPoints; }
		}
		public GraphicsUnit Unit {
			get { return font_.Unit; }
		}
		public int Height {
			get { return font_.Height; }
		}
		#endregion

		public float GetHeight(Graphics graphics) {
			return font_.GetHeight(graphics);
		}
		public float GetHeight() {
			return font_.GetHeight();
		}
		public float GetHeight(float dpi) {
			return font_.GetHeight(dpi);
		}

		public void ToLogFont(object logFont){
			font_.ToLogFont(logFont);
		}
		public void ToLogFont(object logFont, Graphics graphics){
			font_.ToLogFont(logFont ,graphics);
		}
		public IntPtr ToHfont(){
			return font_.ToHfont();
		}
		/// <summary>
		/// Both tag and wrapped Font must match, so a Default font and a SolidGothic font on the
		/// same family are unequal.
		/// </summary>
		public override bool Equals(object obj) {
			if(!(obj is PSFont)) {
				return false;
			}
			return (SpecialFontType == ((PSFont) obj).SpecialFontType) && font_.Equals(((PSFont) obj).font_);
		}
		public override int GetHashCode() {
			return font_.GetHashCode() ^ (int)(SpecialFontType);
		}

		/// <summary>
		/// Example: Name "Default", Size 12, Pixel, Bold gives "Default, 12px, Bold". Units other
		/// than Point, Pixel and Inch get no suffix.
		/// </summary>
		public override string ToString() {
			string unitStr = "";
			switch (Unit) {
				case GraphicsUnit.Point:
					unitStr = "pt";
					break;
				case GraphicsUnit.Pixel:
					unitStr = "px";
					break;
				case GraphicsUnit.Inch:
					unitStr = "inch";
					break;
			}

			string retVal = Name + ", " + Size.ToString() + unitStr;
			if (Style != FontStyle.Regular) {
				if ((Style & FontStyle.Bold)      != 0) retVal += ", Bold";
				if ((Style & FontStyle.Italic)    != 0) retVal += ", Italic";
				if ((Style & FontStyle.Underline) != 0) retVal += ", Underline";
				if ((Style & FontStyle.Strikeout) != 0) retVal += ", Strikeout";
			}
			return retVal;
		}

		/// <summary>
		/// Null or empty text gives null. Field one is the name, field two the size with optional
		/// unit, and the rest are style words in any letter case.
		/// </summary>
		internal static PSFont fromString( string str ) {
			if (string.IsNullOrEmpty(str)) {
				return null;
			}

			string[] split = str.Split(new char[] {','});

			if ( split.Length < 2 ) {
				throw new ArgumentException("few arguments");
			}
			for(int cnt=0; cnt<split.Length; cnt++) {
				split[cnt] = split[cnt].Trim();
			}


			GraphicsUnit unit = GraphicsUnit.Point;
			// The pattern is not anchored: it takes the first number, skips one optional f or F,
			// then reads following word characters as the unit. "12.5fpt" gives 12.5 and "pt";
			// "12" gives an empty unit, read as points.
			Match m = Regex.Match(split[1], @"(\d+(?:\.\d+)?)(?:f|F)?(\w+)?");
			if (!m.Success) {
				throw new ArgumentException("invalid size unit format");
			}
			float size = float.Parse(m.Groups[1].Value);
			string unitStr = m.Groups[2].Value.Trim();

			switch(unitStr) {
				case "":
					unit = GraphicsUnit.Point;
					break;
				case "pt":
					unit = GraphicsUnit.Point;
					break;
				case "px":
					unit = GraphicsUnit.Pixel;
					break;
				case "inch":
					unit = GraphicsUnit.Inch;
					break;
				default:
					throw new ArgumentException("unknown unit type : " + unitStr);
			}
			FontStyle style = FontStyle.Regular;
			for(int cnt=2; cnt < split.Length; cnt++) {
				switch(split[cnt].Trim().ToLower()) {
					case "bold":
						style |= FontStyle.Bold;
						break;
					case "italic":
						style |= FontStyle.Italic;
						break;
					case "underline":
						style |= FontStyle.Underline;
						break;
					case "strikeout":
						style |= FontStyle.Strikeout;
						break;
					default:
						throw new ArgumentException("invalid style : " + split[cnt]);
				}
			}
			// Tag names match case-sensitively and go through the enum constructor so the tag
			// survives; anything else is a plain family name tagged Unknown.
			if (split[0] == SpecialFontType.RoundGothic.ToString()) {
				return new PSFont(SpecialFontType.RoundGothic, size, style, unit);
			}
			else if (split[0] == SpecialFontType.SolidGothic.ToString()) {
				return new PSFont(SpecialFontType.SolidGothic, size, style, unit);
			}
			else if (split[0] == SpecialFontType.Default.ToString()) {
				return new PSFont(SpecialFontType.Default, size, style, unit);
			}
			else {
				return new PSFont(split[0], size, style, unit);
			}
		}
    }
}
