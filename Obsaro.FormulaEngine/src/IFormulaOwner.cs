using System.Linq;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// This interface lets other objects provide a FormulaContext object
    /// to their owning Composite object.
    /// </summary>
    /// <remarks>
    /// <para>The FormulaContext object is critical to the calculation hierarchy.  Only
    /// one FormulaContext object can be open at any one time.</para>
    /// <para>Every object that has formulas must be able to access the
    /// FormulaContext object for that hierarchy of objects.  In order to
    /// understand this statement it's important to understand the Composite
    /// Pattern.  Check the references on http://www.dofactory.com for
    /// more information.  </para>
    /// <para>Each Composite has a FormulaContext each Composite has its own
    /// Calculator, which performs all the internal formula calculations for
    /// the Composite.  The FormulaContext for the Composite is basically used
    /// to set variable values for what are called open formulas.  Open formulas 
    /// are just formulas that do not declare their variable values within
    /// them and therefore rely on the FormulaContext to update their variable
    /// values at runtime.</para>
    /// <para>You will notice that this interface only has a SetContext method
    /// that is exposed.  This might seem odd.  The intent is to have any object
    /// call SetContext on their parent object to send the FormulaContext up
    /// the composite chain until it reaches the root node.  Once it's there,
    /// the root node will ask each of its child composite objects for their
    /// FormulaContext and then "merge" the Contexts together.  This is kind of
    /// an odd thing to think about at first but the idea is that a parent
    /// could (probably will do this) have multiple children, which means each
    /// parent might receive multiple contexts from each of its children.  It
    /// needs to merge those contexts and send the merged copy up the chain.
    /// When it finally reaches the root node, the root does not have to
    /// merge the multiple contexts because it only represents the content
    /// of its objects and all its children is one context object.  This way
    /// when it comes time to calculate the formulas it can obtain the
    /// FormulaContext from the root node passing that information down the
    /// chain.  This generic approach allows for different structures, each
    /// with totally different implementations and still allows the programmer
    /// to use a FormulaContext object.  This technique makes it possible to 
    /// perform all calculations in one "pass" without the need for recursive
    /// calls or multipass loops which are much slower.</para>
    /// </remarks>
    public interface IFormulaOwner
    {
        /// <summary>
        /// Allows children to expose their FormulaContext.
        /// </summary>
        /// <param name="oContext">The FormulaContext object from one of the
        /// childre of the calling object.</param>
        void SetContext(FormulaContext oContext);
    }
}
