/*
 * Carries a Source and its SourceInfo, both fixed when the object is constructed, together with a
 * test state and a context-menu field that can be changed later.
 */
using System.Windows.Forms;
using Obsaro.Util;
using Obsaro.F6;
using Obsaro.Infrastructure;
using Obsaro.F6.UI;

namespace Obsaro.F6.Model
{
    public class SourceAndStateInfoEventDescriptor
    {
        public Source Source { get; }
        
        public SourceInfo SrcInfo { get; }
        
        public EResponseTestState TestState { get; set; }

        public EContextMenuField MenuField { get; set; }

        public SourceAndStateInfoEventDescriptor(Source oSource, SourceInfo oSrcInfo)
        {
            Source = oSource;
            SrcInfo = oSrcInfo; 
        }
    }
}
