// Stands in for the host side of the COM settings engine: loads a file-format plug-in, opens a
// settings folder with it, writes the given settings of one section and reads them back from every
// set of the model.
// Usage: ComEngineLib.exe PLUGIN.dll MODEL FOLDER PATTERN SECTION NAME[=VALUE]...
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ComEngineLib
{
    public static class SettingsEngineExample
    {
        public static int Main(string[] args)
        {
            if (args.Length < 6)
            {
                Console.Error.WriteLine("Usage: ComEngineLib.exe PLUGIN.dll MODEL FOLDER PATTERN SECTION NAME[=VALUE]...");
                return 2;
            }

            IComEnginePlugin oPlugin = null;
            foreach (Type oType in Assembly.LoadFrom(args[0]).GetTypes())
            {
                if (typeof(IComEnginePlugin).IsAssignableFrom(oType) && !oType.IsAbstract)
                {
                    oPlugin = (IComEnginePlugin)Activator.CreateInstance(oType);
                    break;
                }
            }
            if (oPlugin == null)
            {
                Console.Error.WriteLine("No IComEnginePlugin in " + args[0]);
                return 2;
            }

            RelayModel oRelay = new RelayModel { Model = args[1] };
            StorageDescriptor oStorage = new StorageDescriptor { NamingPatters = new string[] { args[3] } };
            FileHandle oFile = new FileHandle { Path = args[2], Format = oStorage };
            SettingsHandle oSettings = new SettingsHandle { Path = args[2], FileHandle = oFile };

            string[] asSets;
            RCE_ERRCODE eResult = oPlugin.OpenFile(oRelay, oStorage, args[2], out asSets);
            Console.WriteLine("OpenFile: " + eResult);
            if (eResult != RCE_ERRCODE.RCE_SUCCESS)
            {
                return 1;
            }

            List<SettingParam> lWrite = new List<SettingParam>();
            List<SettingParam> lRead = new List<SettingParam>();
            for (int i = 5; i < args.Length; i++)
            {
                string[] asNameValue = args[i].Split(new char[] { '=' }, 2);
                lRead.Add(new SettingParam { Name = asNameValue[0], IFMIdentifier = args[4] });
                if (asNameValue.Length == 2)
                {
                    lWrite.Add(new SettingParam { Name = asNameValue[0], Value = asNameValue[1], IFMIdentifier = args[4] });
                }
            }

            foreach (string sSet in asSets)
            {
                Console.WriteLine("Set " + sSet + ": OpenSet " + oPlugin.OpenSet(oFile, sSet));
                if (lWrite.Count > 0)
                {
                    Console.WriteLine("  WriteSettings: " + oPlugin.WriteSettings(oSettings, sSet, lWrite.ToArray()));
                }
                Console.WriteLine("  ReadSettings: " + oPlugin.ReadSettings(oSettings, sSet, lRead.ToArray()));
                foreach (SettingParam oParam in lRead)
                {
                    Console.WriteLine("  [" + oParam.IFMIdentifier + "] " + oParam.Name + " = " + (oParam.IFMOperationStatus ? oParam.Value : "(not found)"));
                    oParam.Value = null;
                    oParam.IFMOperationStatus = false;
                }
                oPlugin.CloseSet(oSettings);
            }
            oPlugin.CloseFile(oFile);
            return 0;
        }
    }
}
