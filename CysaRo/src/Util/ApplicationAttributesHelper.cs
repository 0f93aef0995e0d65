using System;
using System.Reflection;

namespace Obsaro.Util
{
  /// <summary>
  /// A helper allows to get attributes of the calling assembly (or exe)
  /// based on its configurations
  /// </summary>
  public class ApplicationAttributesHelper 
  {
    // this class really assumes only one calling assembly at a time
    private static Assembly s_oAssembly;

    #region Constructor
    static ApplicationAttributesHelper()
    {
      s_oAssembly = Assembly.GetEntryAssembly();
    }
    #endregion Constructor

    public static bool HasAssembly
    {
      get
      {
        return s_oAssembly != null;
      }
    }

    #region Version related
    
    public static bool IsBeta
    {
      get
      {
        return TestConfig("beta");
      }
    }

    public static bool IsAlpha
    {
      get
      {
        return TestConfig("alpha");
      }
    }

    public static Version Version
    {
      get
      {
        return GetVersion(s_oAssembly);
      }
    }

    public static string VersionString
    {
      get
      {
        return Version.ToString(3) + string.Format(".{0:0000}", Version.Revision);
      }
    }

    #endregion Version related

    #region Edition related
    #region EditionLongText
    public static string EditionLongText { get; set; }
    #endregion EditionLongText

    #region EditionShortText
    public static string EditionShortText { get; set; }
    #endregion EditionShortText

    #region ExpirationText
    public static string ExpirationText { get; set; }
    #endregion ExpirationText
    #endregion Edition related
    /// <summary>
    /// Gets the attribute of the entry assembly given by the entry assembly
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static T GetAttribute<T>() where T : Attribute
    {
      return GetAttribute<T>(s_oAssembly);
    }

    /// <summary>
    /// Gets the attribute of the given assembly
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="oAssembly"></param>
    /// <returns></returns>
    public static T GetAttribute<T>(Assembly oAssembly) where T : Attribute
    {
      if (oAssembly == null)
      {
        return null;
      }
      return (T)Attribute.GetCustomAttribute(oAssembly, typeof(T));
    }

    public static Version GetVersion(Assembly oAssembly)
    {
      if (oAssembly == null)
      {
        return null;
      }
      return oAssembly.GetName().Version;
    }

    public static string Config
    {
      get
      {
        return GetAttribute<AssemblyConfigurationAttribute>().Configuration;
      }
    }

    private static bool TestConfig(string s)
    {
      if (!HasAssembly)
      {
        return false;
      }
      return Config.ToUpper().IndexOf(s.ToUpper()) >= 0;
    }
  }
}
