/*
 * Loads a bitmap for each macro value from this assembly's embedded resources on first request and
 * caches it in a static dictionary. A private singleton supplies the instance used for resource
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;


namespace Obsaro.F6.Model
{
	public class ProtestImageHelper
	{
		static Dictionary<EProtestGRT, Image> m_cMacroImages;
		static ProtestImageHelper s_oThisInstance;

		static ProtestImageHelper()
		{
			m_cMacroImages = new Dictionary<EProtestGRT, Image>();
			s_oThisInstance = new ProtestImageHelper();
		}

		private ProtestImageHelper()
		{
		}

		public static Image GetStaticImage(EProtestGRT eMacro)
		{
			// These two values never have an image.
			if(eMacro == EProtestGRT.NONE || eMacro == EProtestGRT.CUSTOM)
			{
				return null;
			}
			if(m_cMacroImages.ContainsKey(eMacro))
			{
				return m_cMacroImages[eMacro];
			}
			// The resource name is built from the lowercased enum name.
			string sFile = string.Format(@"Obsaro.F6.image.macro.{0}.bmp", eMacro.ToString().ToLower());
			try
			{
				Image oImage = s_oThisInstance.GetBitmap(sFile);
				if(oImage != null)
				{
					// Only images that loaded are cached, so a missing resource is looked up again
					// on every call.
					m_cMacroImages.Add(eMacro, oImage);
				}
				return oImage;
			}
			catch
			{
			}
			return null;
		}

		private Bitmap GetBitmap(string sName)
		{
			// Checks the name first, so an absent resource gives null rather than a failed stream
			// read.
			if(Array.IndexOf(this.GetType().Assembly.GetManifestResourceNames(), sName) < 0)
			{
				return null;
			}
			return new Bitmap(this.GetType().Assembly.GetManifestResourceStream(sName));
		}
	}
}
