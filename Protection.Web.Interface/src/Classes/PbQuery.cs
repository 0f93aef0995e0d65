/*
 * One query condition: a column, an operator, up to two targets, case and flag options, and two
 * extra strings.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbQuery
    {
        public string Column;
        public string Operator;
        public string Target;
        public string Target2;
        public bool IgnoreCase;
        public int Flags;
        public string Extra1;
        public string Extra2;

        /// <summary>
        /// Joins all eight fields with " | ", so Column "Name", Operator "=", Target "X" and
        /// nothing else set gives "Name | = | X |  | False | 0 |  | ".
        /// </summary>
        public string CacheString()
        {
            return string.Format("{0} | {1} | {2} | {3} | {4} | {5} | {6} | {7}", Column, Operator, Target, Target2, IgnoreCase, Flags, Extra1, Extra2);
        }
    }
}
