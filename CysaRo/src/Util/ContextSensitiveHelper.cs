/*
 * Opens the help file stored in a shared static path, either at its default page or at a given
 * topic id.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Obsaro.Util
{
  public static class ContextSensitiveHelper
  {
    public static string HelpFilePath { get; set; }

    public static bool ShowHelp(Control oParent, string sHelpID)
    {
      try
      {
        // File.Exists returns false for a null or empty path, so an unset HelpFilePath ends here.
        if (!File.Exists(HelpFilePath))
        {
          return false;
        }

        if (string.IsNullOrEmpty(sHelpID))
          Help.ShowHelp(oParent, HelpFilePath);
        else
          Help.ShowHelp(oParent, HelpFilePath, HelpNavigator.TopicId, sHelpID);
      }
      catch (Exception)
      {
        // Any failure to open help is reported only as false.
        return false;
      }

      return true;
    }
  }
}
