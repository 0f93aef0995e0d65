namespace Obsaro.FormulaEngine.Compiler
{
  using System;
  using System.IO;
  using System.Reflection;
  using System.Runtime.Remoting.Lifetime;



  /// <summary>
  /// CrossAppDomainSingleton used to maintain unmanaged resources through destruction of the compiler and to prevent
  /// unloading an assembly when trying to unload the thread used for compilation.
  /// </summary>
  public class CrossAppDomainSingleton<T> : MarshalByRefObject where T : MarshalByRefObject,IName, new()
  {
    /// <summary>
    /// Holds a proxy into the separate domain when used from outside it; inside that domain
    /// Instance reads the domain data slot instead.
    /// </summary>
    static T _instance;
    internal static AppDomain m_oAppDomain = null;


    private static string AppDomainName
    {
      get { return "ShadowDomain"; }
    }


    /// <summary>
    /// Unloads the current AppDomain and creates a fresh instance.
    /// </summary>    
    public static void Recycle()
    {
      // The cached proxy is cleared before unloading because it would point into a dead domain
      // afterwards.
      if (m_oAppDomain != null)
      {
        _instance = null;
        AppDomainHelper.Unload(m_oAppDomain.FriendlyName);
      }

      InitializeInstance();
    }


    /// <summary>
    /// Renews the lease for this compiler.
    /// </summary>    
    public override object InitializeLifetimeService()
    {
      // Returning null gives an infinite remoting lease, so the proxy is not collected between
      // calls.
      return null;
    }


    #region Public Members
    /// <summary>
    /// Gets the static instance of T.
    /// </summary>
    public static T Instance
    {
      get
      {
        // Inside the separate domain the object is read from domain data rather than created
        // again, which would start a nested domain.
        if (AppDomain.CurrentDomain.FriendlyName == AppDomainName)
        {
          return (T)(AppDomain.CurrentDomain.GetData(typeof(T).FullName));
        }
        else if (_instance == null)
        {
          InitializeInstance();
        }

        return _instance;
      }
    }
    #endregion Public Members


    private static void InitializeInstance()
    {
      // A throwaway local instance, used only to read the domain name.
      T instance = new T();

      m_oAppDomain = AppDomainHelper.GetAppDomain(instance.Name);

      Type type = typeof(T);

      string dllPath = Assembly.GetAssembly(type).Location;
      FileInfo fInfo = new FileInfo(dllPath);


      if (m_oAppDomain == null)
      {
        // The private bin path is the folder of this assembly, so the new domain can load it;
        // shadow copying keeps the files unlocked so projects can be rebuilt.
        m_oAppDomain = AppDomainHelper.CreateDomain(
          instance.Name,
          AppDomain.CurrentDomain.Evidence,
          fInfo.DirectoryName,
          Path.GetDirectoryName(dllPath),
          true
        );

        bool dummy = ((ILease)m_oAppDomain.InitializeLifetimeService() != null);
      }

      // The domain data slot keyed by the type name holds the single remote instance, so a second
      // call reuses it.
      T inst = (T)m_oAppDomain.GetData(type.FullName);

      if (inst == null)
      {
        inst = (T)m_oAppDomain.CreateInstanceAndUnwrap(
          type.Assembly.FullName,
          type.FullName);

        m_oAppDomain.SetData(type.FullName, inst);

        // The returned lease is ignored; this call is for its effect only.
        inst.InitializeLifetimeService();
      }

      _instance = inst;
    }
  } // CrossAppDomainSingleton

}
