/*
 * Carries one progress snapshot: a current index, a total count, a name and a status text. The
 * constructor fixes all four and the class exposes them only through getters, so code outside the
 * class cannot change a snapshot after it is built.
 */
namespace Obsaro.Converter.Library
{
    public class ConversionProgress
    {
        int _currentIndex;
        int _totalCount;
        string _name;
        string _statusString;

        /// <summary>
        /// Stores the values as given with no range check, so an index above the total or a total
        /// of zero is kept unchanged.
        /// </summary>
        public ConversionProgress(int currentIndex, int totalCount, string name, string statusString)
        {
            _currentIndex = currentIndex;
            _totalCount = totalCount;
            _name = name;
            _statusString = statusString;
        }

        public int CurrentIndex
        {
            get { return _currentIndex; }
        }

        public int TotalCount
        {
            get { return _totalCount; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string StatusString
        {
            get { return _statusString; }
        }
    }
}
