/*
 * Lets System.ComponentModel type conversion turn PSFont into text, back again, and into an
 * InstanceDescriptor for designer serialization; PSFont names this converter in its TypeConverter
 * attribute. Strings go through PSFont.ToString and PSFont.fromString, PSFont values pass through
 * unchanged, and the descriptor picks the constructor that restores the font's tag.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;


namespace daldenia.PSResourceLib.Drawing {
	class PSFontConverter : TypeConverter {
		//--------------
		public PSFontConverter() {
		}

		// converter
		//
		// 文字列への変換可能
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			// 文字列への変換
			if (destinationType == typeof(string)) {
				return true;
			}
			// PSFont への変換
			if (destinationType == typeof(PSFont)) {
				return true;
			}
			// InstanceDescriptor への変換
			else if (destinationType == typeof(InstanceDescriptor)) {
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		// 文字列へ変換
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// 文字列への変換
			if (destinationType == typeof(string)) {
				// Null gives an empty string and a PSFont its ToString text; any other value falls
				// through to the base converter, and failures are rethrown as ApplicationException
				// carrying the original message.
				try {
					if (value == null) {
						return "";
					}
					else if (value is PSFont) {
						return value.ToString();
					}
				} catch(Exception e) {
					throw new ApplicationException( "PSFontConverter.ConvertTo : " + e.Message );
				}
			}

			// PSFont への変換
			if (destinationType == typeof(PSFont)) {
				if (value == null) {
					return null;
				}
				else if (value is PSFont) {
					return value;
				}
			}

			// InstanceDescriptor への変換
			if (destinationType == typeof(InstanceDescriptor) ) {
				if (value == null) {
					return null;
				}
				else if (value is PSFont) {
					PSFont psFont = (PSFont)value;
					ConstructorInfo ci;
					// Tagged fonts are described by the SpecialFontType constructor, so generated
					// code keeps Default as Default; untagged ones use the string constructor with
					// the real family name.
					if(psFont.SpecialFontType != SpecialFontType.Unknown) {
						ci = typeof(PSFont).GetConstructor(new Type[] {typeof(SpecialFontType), typeof(float), typeof(FontStyle), typeof(GraphicsUnit)});
						return new InstanceDescriptor(ci, new object[] {psFont.SpecialFontType, psFont.Size, psFont.Style ,psFont.Unit});
					}
					else {
						ci = typeof(PSFont).GetConstructor(new Type[] {typeof(string), typeof(float), typeof(FontStyle), typeof(GraphicsUnit)});
						return new InstanceDescriptor(ci, new object[] {psFont.Name, psFont.Size, psFont.Style ,psFont.Unit});
					}
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		//-----------------------
		// 文字列から変換可能
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if(sourceType == typeof(string)) {
				return true;
			}
			else if(sourceType == typeof(PSFont)) {
				return true;
			}

			return base.CanConvertFrom(context, sourceType);
		}

		// PSFontへ変換
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if (value is string) {
				try {
					// An empty string gives null; parse failures surface as NotSupportedException
					// with fromString's message.
					return PSFont.fromString((string) value);
				} 
				catch(Exception e) {
					throw new NotSupportedException("PSFontConverter.ConvertFrom : " + e.Message );
				}
			}
			else if (value is PSFont) {
				return value;
			}

			return base.ConvertFrom(context, culture, value);
		}
	}
}
