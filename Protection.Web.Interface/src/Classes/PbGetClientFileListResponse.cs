/*
 * Response returning file names as a list of strings in Filenames.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbGetClientFileListResponse : PbResponse
    {
        public List<string> Filenames { get; set; }
    }
}
