/*
 * Holds sample scripts as C# and VB.NET source text in verbatim strings; here the text is only
 * data and nothing in this class runs it. The C# script drives a relay over a serial port opened
 * at 8 data bits, no parity, one stop bit and RTS handshaking. Its connect step clears the line,
 * waits for a line containing Date: and logs in at access level 1. The setting writer then logs in
 * at level 2 and, for each name and the value at the same index of the second array, sends a terse
 * SET command and waits for the save confirmation. The reader sends SHOW 1 to SHOW 6 and parses
 * lines until one contains =>, storing each pair under the zero-based group index; both paths
 * share the script instance's port and group counter, so calls on one instance must not overlap.
 */
namespace Obsaro.F6.Model {
	/// <summary>
	/// Contains only static string fields, each holding one script's source; a doubled quote inside
	/// a verbatim string becomes a single quote in the script text, so edits to the embedded code
	/// must keep that escaping.
	/// </summary>
	internal class SampleScriptCode {
		/// <summary>
		/// Inside the script, WriteSlowly sends one byte per character with a 100 ms pause after
		/// each, and WaitFor reads CR-LF terminated lines until one contains the expected text,
		/// ignoring case; if the relay stays silent, ReadLine throws after the 3000 ms read
		/// timeout, which ends the call while the finally block closes the port.
		/// UnpackKeyValuePairs splits a line on '=': fewer than two parts are skipped, two give one
		/// pair, and with more, each later part's first space-separated token is the value and its
		/// second names the next key, so A=1 B=2 yields A=1 and B=2.
		/// </summary>
		internal static string SEL321_CODE = @"

using System;
using System.Collections;
using System.IO.Ports;
using System.Threading;
using Obsaro.F6.Scripting;
using Obsaro.FormulaEngine.Code;

public class SEL321
{
    private string CTRL_X = ""\u0018"";
    private const int GROUPS = 6;
    private const int WRITELINE_DELAY = 100;
    private const int EXTRA_DELAY = 1000;
    private const int READ_TIMEOUT = 3000;
    private const int WRITE_TIMEOUT = 1000;
    private const bool DEBUG = false;

    private SerialPort s_oPort;
    private int s_ixGroup;
    private int s_icSettings;

    [Formula]
    public string SEL321SetTwoValuesWithPasswords(string sPort, int iBaud, string sPassword1, string sPassword2, string sName1, string sValue1, string sName2, string sValue2)
    {
      return SEL321SetValues(sPort, iBaud, sPassword1, sPassword2, new string[] {sName1, sName2}, new string[] {sValue1, sValue2});
    }

    [Formula]
    public string SEL321SetValueWithPasswords(string sPort, int iBaud, string sPassword1, string sPassword2, string sName, string sValue)
    {
      return SEL321SetValues(sPort, iBaud, sPassword1, sPassword2, new string[] {sName}, new string[] {sValue});
    }

    [Formula]
    public string SEL321SetTwoValues(string sPort, int iBaud, string sName1, string sValue1, string sName2, string sValue2)
    {
      return SEL321SetValues(sPort, iBaud, ""OTTER"", ""TAIL"", new string[] {sName1, sName2}, new string[] {sValue1, sValue2});
    }

    [Formula]
    public string SEL321SetValue(string sPort, int iBaud, string sName, string sValue)
    {
      return SEL321SetValues(sPort, iBaud, ""OTTER"", ""TAIL"", new string[] {sName}, new string[] {sValue});
    }

    private string SEL321SetValues(string sPort, int iBaud, string sPassword1, string sPassword2, string[] asNames, string[] asValues)
    {
      try
      {
        SEL321Connect(sPort, iBaud, sPassword1);
        ShowProgress(""Logging in at Access level 2"");
        WriteSlowly(string.Format(""2ACCESS\r{0}\r"", sPassword2));
        WaitFor(""Level 2"");
        for (int i = 0; i < asNames.Length; i++)
        {
          string sName = asNames[i];
          string sValue = asValues[i];
          ShowProgress(string.Format(""Changing setting {0} to {1}"", sName, sValue));
          WriteSlowly(string.Format(""SET 1 L {0} TERSE\r"", sName));
          WaitFor(sName);
          WriteSlowly(string.Format(""{0}\rEND\rY\r"", sValue));
          WaitFor(""Save Changes"");
          Thread.Sleep (EXTRA_DELAY);  //there's a pause before the return appears after Settings saved
          WaitFor(""Settings saved"");
        }
        WriteSlowly(""QUIT\r"");
        Thread.Sleep (EXTRA_DELAY);
      }
      catch (Exception e)
      {
        throw e;
      }
      finally
      {
        if (s_oPort.IsOpen)
          s_oPort.Close();
      }
      return ""Setting change complete"";
    }

    [Formula]
    public string SEL321GetSettingsWithPassword(string sPort, int iBaud, string sPassword1)
    {
      ShowProgress(""Connecting to SEL321 relay..."");
      try
      {
        F6Script.Relay.WriteUserNotes(false, string.Format(""Read relay settings on {0}"", DateTime.Now));
        SEL321Connect(sPort, iBaud, sPassword1);
        F6Script.Relay.EnsureSettingsGroups(GROUPS);
        for (s_ixGroup = 0; s_ixGroup < GROUPS; s_ixGroup++)
        {
          s_icSettings = 0;
          string sCommand = string.Format(""SHOW {0}"", s_ixGroup + 1);
          WriteSlowly(sCommand + ""\r\r\r\r\r"");
          WaitFor(sCommand);
          ProcessSettings(""=>"");
        }
        WriteSlowly(""QUIT\r"");
        ShowProgress(String.Empty);
      }
      catch (Exception e)
      {
        throw e;
      }
      finally
      {
        if (s_oPort.IsOpen)
          s_oPort.Close();
      }

      return ""Settings read from relay"";
    }

    [Formula]
    public string SEL321GetSettings(string sPort, int iBaud)
    {
        return SEL321GetSettingsWithPassword(sPort, iBaud, ""OTTER"");
    }

    private void SEL321Connect(string sPort, int iBaud, string sPassword1)
    {
      s_oPort = new SerialPort(sPort, iBaud, Parity.None, 8, StopBits.One);

      s_oPort.WriteTimeout = WRITE_TIMEOUT;
      s_oPort.ReadTimeout  = READ_TIMEOUT;
      s_oPort.Handshake = Handshake.RequestToSend;
      s_oPort.Open();
      Thread.Sleep(WRITELINE_DELAY);
      s_oPort.NewLine = ""\r\n"";

      WriteSlowly(CTRL_X + ""\r\rQUIT\r"");
      WaitFor(""Date:"");
      WriteSlowly(string.Format(""ACCESS\r{0}\r"", sPassword1));
      WaitFor(""Level 1"");
    }

    private void ShowProgress(string sProgress, params object[] asArgs)
    {
      F6Script.Application.ShowProgress(string.Format(sProgress, asArgs));
    }

    private void WriteSlowly(string sCommand)
    {
      if (DEBUG)
        ShowProgress(""Sending command: "" + sCommand);
      byte[] oBuf = new byte[1];
      foreach (char ch in sCommand)
      {
        oBuf[0] = (byte)ch;
        s_oPort.Write(oBuf, 0, 1);
        Thread.Sleep(WRITELINE_DELAY);
      }
    }

    private void WaitFor(string sWaitFor)
    {
      if (DEBUG)
        ShowProgress(""Waiting for response: "" + sWaitFor);
      while (true)
      {
        string sLine = s_oPort.ReadLine();
        if (sLine.ToUpper().Contains(sWaitFor.ToUpper()))
          break;
      }
    }

    private void ProcessSettings(string sWaitFor)
    {
      while (true)
      {
        string sLine = s_oPort.ReadLine();
        if (sLine.Contains(sWaitFor))
          break;
        UnpackKeyValuePairs(sLine);
      }
    }

    private void UnpackKeyValuePairs(string sLine)
    {
      string[] asPair = sLine.Split('=');

      if (asPair.Length < 2)
        return;
      if (asPair.Length == 2)
      {
        SetSetting(asPair[0], asPair[1].Trim());
        return;
      }

      // handle multiple settings in one line

      string sKey = asPair[0];
      char[] acSplit = new char[] { ' ' };

      for (int i = 1; i < asPair.Length; i++)
      {
        string[] asFrag = asPair[i].Split(acSplit, StringSplitOptions.RemoveEmptyEntries);
        SetSetting(sKey, asFrag[0].Trim());
        if (asFrag.Length > 1)
          sKey = asFrag[1];
      }
      ShowProgress(""Group {0}: {1} Settings"", s_ixGroup + 1, s_icSettings);
    }

    private void SetSetting(string sKey, string sValue)
    {
      sKey = sKey.Trim();
      if (sKey.EndsWith("":""))
      {
        sKey = sKey.Substring(0, sKey.Length - 1);
        sKey = sKey.Trim();
      }
      //Console.WriteLine(""{0} = {1}"", sKey, sValue);
      F6Script.Relay.UpdateSetting(sKey, s_ixGroup, sValue);
      s_icSettings++;
    }
    
    [Formula]
    public int PlayDings (int ic)
    {
      for (int i = 0 ; i < ic ; i++)
      {
        System.Media.SystemSounds.Exclamation.Play() ;
        Thread.Sleep (350) ;
      }
      return 1 ;
    }
    
    [Formula]
    public int PlayBeeps (int ic)
    {
      for (int i = 0 ; i < ic ; i++)
      {
        System.Media.SystemSounds.Beep.Play() ;
        Thread.Sleep (350) ;
      }
      return 1 ;
    }
    
    [Formula]
    public int TestNotes(int ic)
    {
      F6Script.Relay.WriteUserNotes   (false, string.Format(""This is the beginning {0}\n"", DateTime.Now));
      F6Script.Relay.WriteUserNotes   (true,  string.Format(""This is the End {0}\n"",       DateTime.Now));
      F6Script.TestPlan.WriteUserNotes(false, string.Format(""This is the beginning {0}\n"", DateTime.Now));
      F6Script.TestPlan.WriteUserNotes(true,  string.Format(""This is the End {0}\n"",       DateTime.Now));
      F6Script.Test.WriteUserNotes    (false, string.Format(""This is the beginning {0}\n"", DateTime.Now));
      F6Script.Test.WriteUserNotes    (true,  string.Format(""This is the End {0}\n"",       DateTime.Now));      
      return 1 ;
    }
    
    [Formula]
    public int TestSettingsSnapshot(int ic)
    {
      F6Script.Relay.AddSettingsSnapshot (""beginning"", ""rlc"", ""AsFound"");
      F6Script.Relay.AddSettingsSnapshot (""end"",       ""rlc"", ""AsLeft"");
      return 1 ;
    }

}        
    ";
		
		/// <summary>
		/// VB.NET sample whose one formula plays the system beep ic times, 350 ms apart; assigning
		/// to PlayBeepsVB sets the return value without leaving the function, so the final 500 ms
		/// sleep still runs before 1 is returned, and an ic below 1 skips the loop.
		/// </summary>
		internal static string VBSample_CODE = @"
Imports System   
Imports System.Threading 
Imports Obsaro.FormulaEngine.Code
    
Public class VBSample

  <Formula> _
    Public Function PlayBeepsVB(ByVal ic as Integer) as Integer

      Dim i as Integer
      For i = 1 to ic
        Media.SystemSounds.Beep.Play()
        Thread.Sleep (350)
      Next i
    PlayBeepsVB = 1
    Thread.Sleep (500)

  End Function

End Class
    ";
	}
}
