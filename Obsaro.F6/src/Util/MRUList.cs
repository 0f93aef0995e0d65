using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Obsaro.F6.Util
{
    /// <summary>
    /// A most-recently-used list of strings, newest first, at most MaxCount long, kept in the
    /// user's application registry key under its name. Unused places read as null.
    /// </summary>
    public class MRUList
    {
        private readonly string m_sName;
        private readonly string[] m_asValues;

        public MRUList(string sName, int iMaxCount)
        {
            m_sName = sName;
            m_asValues = new string[iMaxCount];
            Load();
        }

        public string[] Values
        {
            get { return m_asValues; }
        }

        /// <summary>
        /// Puts the value first; an equal entry further down moves up, and the oldest entry falls
        /// off when the list is full.
        /// </summary>
        public void AddValue(string sValue)
        {
            int ixFound = Array.IndexOf(m_asValues, sValue);
            int ixLast = ixFound >= 0 ? ixFound : m_asValues.Length - 1;
            for (int ix = ixLast; ix > 0; ix--)
            {
                m_asValues[ix] = m_asValues[ix - 1];
            }
            if (m_asValues.Length > 0)
            {
                m_asValues[0] = sValue;
            }
            Save();
        }

        /// <summary>
        /// Removes the entry at the zero-based position; the ones below move up.
        /// </summary>
        public void DropValue(int ixValue)
        {
            if (ixValue < 0 || ixValue >= m_asValues.Length)
            {
                return;
            }
            for (int ix = ixValue; ix < m_asValues.Length - 1; ix++)
            {
                m_asValues[ix] = m_asValues[ix + 1];
            }
            m_asValues[m_asValues.Length - 1] = null;
            Save();
        }

        private void Load()
        {
            using (RegistryKey oKey = Application.UserAppDataRegistry.OpenSubKey(m_sName))
            {
                if (oKey == null)
                {
                    return;
                }
                for (int ix = 0; ix < m_asValues.Length; ix++)
                {
                    m_asValues[ix] = oKey.GetValue(ix.ToString()) as string;
                }
            }
        }

        private void Save()
        {
            using (RegistryKey oKey = Application.UserAppDataRegistry.CreateSubKey(m_sName))
            {
                for (int ix = 0; ix < m_asValues.Length; ix++)
                {
                    if (m_asValues[ix] != null)
                    {
                        oKey.SetValue(ix.ToString(), m_asValues[ix]);
                    }
                    else
                    {
                        oKey.DeleteValue(ix.ToString(), false);
                    }
                }
            }
        }
    }
}
