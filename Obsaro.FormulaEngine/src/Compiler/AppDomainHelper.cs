/*
 * Caches AppDomains by friendly name in a static dictionary. CreateDomain creates and registers a
 * domain only when the name is unused, and GetAppDomain looks one up. Unload removes the entry
 * before unloading the domain, so a later CreateDomain with that name builds a fresh one.
 */
namespace Obsaro.FormulaEngine.Compiler
{
  using System;
  using System.Collections.Generic;
  using System.Security.Policy;



  /// <summary>
  /// Helper class used to manage the managed AppDomains.
  /// </summary>
  internal static class AppDomainHelper
  {
    private static Dictionary<string, AppDomain> _domains = new Dictionary<string, AppDomain>();



    internal static AppDomain GetAppDomain(string friendlyName)
    {
      AppDomain ad;

      if (_domains.TryGetValue(friendlyName, out ad))
      {
        return ad;
      }

      return null;
    }


    internal static AppDomain CreateDomain(string friendlyName, Evidence evidence, string directoryName, string relativeSearchPath, bool shadowCopyFiles)
    {
      AppDomain ad;

      // An existing domain is returned as is, and the evidence, paths and shadow-copy flag passed
      // in are then ignored.
      if (_domains.TryGetValue(friendlyName, out ad))
      {
        return ad;
      }

      ad = AppDomain.CreateDomain(friendlyName, evidence, directoryName, relativeSearchPath, shadowCopyFiles);

      _domains.Add(friendlyName, ad);

      return ad;
    }


    internal static void Unload(string friendlyName)
    {
      AppDomain ad;

      if (_domains.TryGetValue(friendlyName, out ad))
      {
        _domains.Remove(friendlyName);
        AppDomain.Unload(ad);
        ad = null;
      }
    }
  } // AppDomainHelper
} // namespace Obsaro.FormulaEngine.Compiler
