/*
 * Loads a RelayModel from XML, preferring RelayModel.xml in the current working directory and
 * otherwise the executing assembly's embedded resource; any exception while loading or
 * deserializing returns a new empty RelayModel.
 */
using Obsaro.F6.Model.RelayModels;
using System;
using System.IO;
using System.Reflection;

namespace RelayTemplateEditor
{
    public class RelayModelManager
    {
        public static RelayModel GetModel()
        {
            string sXml = string.Empty;
            try
            {
                string sFile = Path.Combine(Environment.CurrentDirectory, "RelayModel.xml");

                if (File.Exists(sFile))
                {
                    sXml = File.ReadAllText(sFile);
                }
                else
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    // The resource name is the assembly's simple name plus
                    // .RelayModel.RelayModel.xml; if it is absent, sXml stays empty and is still
                    // deserialized.
                    Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".RelayModel.RelayModel.xml");

                    if (stream != null)
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            sXml = reader.ReadToEnd();
                        }
                    }
                }

                return RelayModel.Deserialize(sXml);
            }
            catch (Exception)
            {
                return new RelayModel();
            }
        }
    }
}
