using System.Resources;
using System.Reflection;
using Obsaro.ProTesT.Common;


namespace Obsaro.ProTesT.Common
{
	/// <summary>  A base class shared between Server data and Local Data.
	/// </summary>
	public class CommonBase
	{
        private ResourceManager _resMgr;

        public CommonBase()
		{
			// The resources are looked up in the assembly of the runtime type, so a subclass in
			// another assembly needs "Obsaro.ProTesT.Common.CommonResource" embedded there.
			_resMgr = new ResourceManager("Obsaro.ProTesT.Common.CommonResource", this.GetType().Assembly);
		}

        /// <summary>
        /// Callers must handle the result of a name that is not in the resources.
        /// </summary>
        public virtual string GetResourceText(string resourceName)
        {
            return _resMgr.GetString(resourceName);
        }

        /// <summary>
        /// Builds display text such as "Wait cycles"; a null labelUnit gives an empty string, not
        /// an exception.
        /// </summary>
        protected string GetLabel(LabelUnit labelUnit)
        {
            string returnString = string.Empty;
            if (labelUnit != null)
            {
                // UnitItem starts as an empty string, but it throws here if it has been set to
                // null.
                if (labelUnit.UnitItem.Length > 0)
                {
                    // Label and unit are joined by a single space only when a unit exists, so a
                    // label with no unit gets no trailing space.
                    returnString = labelUnit.LabelItem + ' ' + labelUnit.UnitItem;
                }
                else
                {
                    returnString = labelUnit.LabelItem;
                }
            }
            return returnString;
        }
    }
}
