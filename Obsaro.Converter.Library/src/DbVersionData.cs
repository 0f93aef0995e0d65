/*
 * Holds one version string, which starts empty and is read and replaced through a single property.
 */
using System;

namespace Obsaro.Converter.Library
{
    public class DbVersionData
    {
        public string VersionNumber 
        { 
            get{return _versionNumber;}
            set{_versionNumber=value;}
        }
        private string _versionNumber = string.Empty;


    }
}
