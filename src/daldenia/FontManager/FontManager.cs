/*
 * Loads two fonts embedded as byte-array resources into a private GDI+ font collection and hands
 * out Font objects built on them when asked by MaruFontName or KakuFontName; any other name is
 * looked up as an installed family. One lazily created instance is shared through Instance.
 * Release disposes it and frees the unmanaged copies of the font bytes, and the next Instance
 * access loads everything again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

using daldenia.PSFontManageLib.Properties;


namespace daldenia.PSFontManageLib {
	class FontManager : IDisposable
	{
		// static interface
		static FontManager instance_;

		public static FontManager Instance {
			get {
				if (instance_ == null) {
					instance_ = new FontManager();
				}
				return instance_;
			}
		}

		public static void Release()
		{
			if (instance_ != null)
			{
				instance_.Dispose();
				instance_ = null;
			}
		}

		public readonly String MaruFontName = "ARIB-Maru";
		public readonly String KakuFontName = "ARIB-Kaku";
		PrivateFontCollection fontColl_ = new PrivateFontCollection();
		List<IntPtr> fontData_ = new List<IntPtr>();

		FontFamily aribKakuFF_ = null;
		FontFamily aribMaruFF_ = null;

		FontManager()
		{
			registerInternalFonts();
		}

		public void Dispose()
		{
			if (fontColl_ != null)
			{
				fontColl_.Dispose();
			}
			foreach (IntPtr data in fontData_)
			{
				Marshal.FreeCoTaskMem(data);
			}
			fontData_.Clear();
		}

		void registerInternalFonts()
		{
			try {
				// Loading runs only while neither family is set, so the call from CreateFont
				// retries only if an earlier attempt found neither; any exception is swallowed and
				// leaves the fields as they were.
				if (aribMaruFF_ == null && aribKakuFF_ == null) {
					addResourceFont(fontColl_, Resources.VELROMEX_RGothic_Regular);
					addResourceFont(fontColl_, Resources.VELROMEX_Gothic_Regular);

					foreach(FontFamily ff in fontColl_.Families) {
						switch(ff.Name) {
							case "VELROMEX_RGothic":
							 aribMaruFF_ = ff;
							 break;
							case "VELROMEX_Gothic":
							 aribKakuFF_ = ff;
							 break;
						}
					}
				}
			}
			catch(Exception) {}
		}

		void addResourceFont(PrivateFontCollection fontColl, byte[] res) {
			IntPtr data = Marshal.AllocCoTaskMem(res.Length);

			try {
				Marshal.Copy(res, 0, data, res.Length);
				fontColl.AddMemoryFont(data, res.Length);
				// コレクションが使う間はメモリを解放しない (Dispose で解放する)
				fontData_.Add(data);
				// Zeroing the pointer once fontData_ owns it keeps the finally block from freeing
				// memory the collection still reads.
				data = IntPtr.Zero;
			}
			catch(Exception) {}
			finally {
				if (data != IntPtr.Zero) {
					Marshal.FreeCoTaskMem(data);
				}
			}
		}

		public Font CreateFont(string name, float size, FontStyle fs,GraphicsUnit gu) {

			registerInternalFonts();

			// If the embedded family failed to load, a request for MaruFontName drops to the last
			// branch and is looked up as an installed family name.
			if (aribMaruFF_ != null && name == MaruFontName) {
				return new Font(aribMaruFF_ ,size ,fs ,gu);
			}
			else if (aribKakuFF_ != null && name == KakuFontName) {
				return new Font(aribKakuFF_ ,size ,fs ,gu);
			}
			else {
				return new Font(name, size ,fs ,gu);
			}
		}
	}
}
