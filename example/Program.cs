/*
 * Reads each command-line argument as a PSFont through the type's registered TypeConverter and
 * prints the font, its special type and family, or the message the converter refuses it with.
 */
using System;
using System.ComponentModel;

using daldenia.PSResourceLib.Drawing;


namespace daldenia.PSResourceLib.Example {
	class Program {
		// 引数ごとに文字列から PSFont を読み、結果を表示する
		static void Main(string[] args) {
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(PSFont));
			foreach (string text in args) {
				try {
					// An empty argument converts to null instead of throwing, so it is reported on
					// its own.
					PSFont psFont = (PSFont)converter.ConvertFrom(text);
					if (psFont == null) {
						Console.WriteLine("\"" + text + "\" -> null");
						continue;
					}
					Console.WriteLine("\"" + text + "\" -> " + psFont + " (" + psFont.SpecialFontType + ", family " + psFont.FontFamily.Name + ")");
				}
				catch (NotSupportedException e) {
					Console.WriteLine("\"" + text + "\" -> " + e.Message);
				}
			}
		}
	}
}
