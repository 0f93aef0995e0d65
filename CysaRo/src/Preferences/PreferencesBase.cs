using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Obsaro.Preferences
{
	/// <summary>
	/// Preferences kept in the user's application registry key. The constructor loads them;
	/// SaveAllRegistrySettings writes them back. Each value is read back as the type of the
	/// default given for it.
	/// </summary>
	public class PreferencesBase
	{
		private RegistryKey m_oKey;

		public PreferencesBase()
		{
			LoadAllRegistrySettings();
		}

		/// <summary>
		/// The user's registry key of the application, opened on first use.
		/// </summary>
		protected RegistryKey Key
		{
			get
			{
				if (m_oKey == null)
				{
					m_oKey = Application.UserAppDataRegistry;
				}
				return m_oKey;
			}
		}

		protected virtual void LoadAllRegistrySettings()
		{
		}

		/// <summary>
		/// Derived classes write their values and then call this, which closes the key when asked.
		/// </summary>
		public virtual void SaveAllRegistrySettings(bool bCloseKey)
		{
			if (bCloseKey && m_oKey != null)
			{
				m_oKey.Close();
				m_oKey = null;
			}
		}

		/// <summary>
		/// Numbers and enums go in as DWORDs, colours as their ARGB DWORD, byte arrays as binary
		/// and anything else as invariant text.
		/// </summary>
		protected void RegistryWrite(string sName, object oValue)
		{
			if (oValue == null)
			{
				Key.SetValue(sName, String.Empty);
			}
			else if (oValue is byte[])
			{
				Key.SetValue(sName, oValue, RegistryValueKind.Binary);
			}
			else if (oValue is Enum || oValue is int)
			{
				Key.SetValue(sName, Convert.ToInt32(oValue), RegistryValueKind.DWord);
			}
			else if (oValue is Color)
			{
				Key.SetValue(sName, ((Color)oValue).ToArgb(), RegistryValueKind.DWord);
			}
			else
			{
				Key.SetValue(sName, Convert.ToString(oValue, CultureInfo.InvariantCulture), RegistryValueKind.String);
			}
		}

		/// <summary>
		/// The stored value as the type of oDefault, or oDefault when nothing is stored.
		/// </summary>
		protected object RegistryRead(string sName, object oDefault)
		{
			object oValue = Key.GetValue(sName);
			if (oValue == null || oDefault == null)
			{
				return oValue ?? oDefault;
			}

			Type oType = oDefault.GetType();
			if (oType.IsEnum)
			{
				return Enum.ToObject(oType, Convert.ToInt32(oValue, CultureInfo.InvariantCulture));
			}
			if (oDefault is Color)
			{
				return Color.FromArgb(Convert.ToInt32(oValue, CultureInfo.InvariantCulture));
			}
			if (oDefault is byte[])
			{
				return oValue;
			}
			return Convert.ChangeType(oValue, oType, CultureInfo.InvariantCulture);
		}
	}
}
