/*
 * Narrows the object-based Validate to Model.TestBase, passing such tests to the internal typed
 * overload and throwing ArgumentOutOfRangeException for anything else, including null.
 */
namespace Obsaro.F6.Validation
{
    /// <summary>
    /// Base validation type for F6 types.
    /// </summary>
    public abstract class F6Validation : Validation
    {
        internal abstract ValidationResult Validate(Model.TestBase test);

        public override ValidationResult Validate(object test)
        {
            if (test is Model.TestBase)
                return Validate((Model.TestBase)test);
            else
                throw new System.ArgumentOutOfRangeException("test", "test parameter is not an F6 test.");
        }
    }
}
