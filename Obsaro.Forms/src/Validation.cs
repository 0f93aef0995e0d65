/*
 * Provides stateless checks for text fields: string checks return whether a value passes, and
 * KeyPress checks set Handled to true to drop a typed character before it reaches the control.
 * Several KeyPress filters let through backspace (8) and the Ctrl+C, Ctrl+V and Ctrl+X codes (3,
 * 22, 24), so editing and clipboard keys keep working. CheckForMinus only ever sets Handled, so it
 * can run after another filter to remove '-' without undoing that filter's other choices.
 */
using System;
using System.Windows.Forms;

namespace Obsaro.Forms
{
    /// <summary>
    /// This class validates data
    /// </summary>
    public class Validation
    {
        /// <summary>
        /// Check for minimum 
        /// </summary>
        internal bool CheckForMinimum(string actualValue, int minValue)
        {
            try
            {
                if (Convert.ToDouble(actualValue) < minValue)
                    return false;

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Check for maximum 
        /// </summary>
        internal bool CheckForMaximum(string actualValue, int maxValue)
        {
            try
            {
                // Same parse as CheckForMinimum with the bound inclusive: "10" against 10 passes,
                // "10.1" fails.
                if (Convert.ToDouble(actualValue) > maxValue)
                    return false;

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Check for null 
        /// </summary>
        internal bool CheckForNull(string fieldValue)
        {
            // Whitespace counts as empty, so "   " returns false.
            if (fieldValue.Trim().Length == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Check for specials
        /// </summary>
        internal bool CheckForSpecialChar(string fieldValue)
        {
            // Empty text returns false because valid stays 0. Only ASCII letters, '_' and space
            // pass, so "Line_1" fails on the digit.
            int valid = 0;
            for (int index = 0; index < fieldValue.Length; index++)
            {
                char ch = fieldValue[index];
                if ((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch == '_') || (ch == ' ')) 
                {
                    valid = 1;
                }
                else
                {
                    valid = 0;
                    break;
                }
            }
            if (valid == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Check for special characters
        /// </summary>
        internal void CheckForSpecialChar(KeyPressEventArgs e)
        {
            // Allows letters, '_', space, '.', backspace and every character from '/' through '9',
            // which takes in the digits as well as '/'.
            if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || e.KeyChar >= 'a' && e.KeyChar <= 'z' ||
                e.KeyChar == '_' || e.KeyChar == ' ' || (e.KeyChar >= '/' && e.KeyChar <= '9') ||
                Convert.ToInt32(e.KeyChar) == 8 || e.KeyChar == '.')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Check for type 
        /// </summary>
        internal bool CheckForType(object currObj, Type requiredType)
        {
            try
            {
                // Needs the exact runtime type, so an instance of a derived type returns false; a
                // null currObj fails in GetType and is rethrown as a NullReferenceException.
                if (currObj.GetType().Equals(requiredType))
                    return true;

                return false;
            }
            catch (Exception)
            {
                throw new NullReferenceException();
            }
        }

        /// <summary>
        /// Check for only numbers
        /// </summary>
        internal bool CheckForOnlyNumber(string fieldValue)
        {
            int valid = 0;
            int dotCounter = 0;
            int minusCounter = 0;
            // An empty string never enters the loop and returns false. Digits, '.' and '-' are
            // allowed with at most one of each: "-1.5" passes, "1.2.3" stops at the second dot and
            // "12a" at the letter.
            for (int index = 0; index < fieldValue.Length; index++)
            {
                char ch = fieldValue[index];
                if ((ch >= '0' && ch <= '9') || ch == '.' || ch == '-')
                {
                    valid = 1;
                    if (ch == '.') // check the '.'
                        dotCounter += 1;

                    if (ch == '-') // check the '-'
                        minusCounter += 1;

                    if (dotCounter > 1) // more than one '.' causes error
                    {
                        valid = 0;
                        break;
                    }

                    if (minusCounter > 1) // more than one '-' causes error
                    {
                        valid = 0;
                        break;
                    }
                }
                else
                {
                    valid = 0;
                    break;
                }
            }

            if (valid == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Check for onlu number
        /// </summary>
        internal void CheckForOnlyNumber(KeyPressEventArgs e)
        {
            // Keeps digits ('0' is the first code after '/'), '.', '-', backspace and the
            // clipboard codes; all other keys are dropped.
            if (e.KeyChar > '/' && e.KeyChar <= '9' || Convert.ToInt32(e.KeyChar) == 8 || e.KeyChar == '.'
                || e.KeyChar == '-' || Convert.ToInt32(e.KeyChar) == 3 || Convert.ToInt32(e.KeyChar) == 22 || Convert.ToInt32(e.KeyChar) == 24)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Like the number filter without '.', so a decimal point cannot be typed.
        /// </summary>
        internal void CheckForInteger(KeyPressEventArgs e)
        {
            if (e.KeyChar > '/' && e.KeyChar <= '9' || Convert.ToInt32(e.KeyChar) == 8
                || e.KeyChar == '-' || Convert.ToInt32(e.KeyChar) == 3 || Convert.ToInt32(e.KeyChar) == 22 || Convert.ToInt32(e.KeyChar) == 24)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Check for Integer
        /// </summary>
        internal bool CheckForInteger(string fieldValue)
        {
            int valid = 1;
            char[] fieldValArray = fieldValue.ToCharArray();
            
            // Only a '.' fails this check: "12" gives true, "12.0" gives false, and an empty
            // string passes.
            foreach (char fieldVal in fieldValArray)
            {
                if (fieldVal == '.')
                {
                    valid = 0;
                    break;
                }
            }

            if (valid == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Check for negative sign
        /// </summary>
        internal bool CheckForNegativeSignPosition(string fieldValue)
        {
            int valid = 1;
            char[] fieldValueArray = fieldValue.ToCharArray();
            // A '-' fails unless the first character is '-': "-53" passes, "5-3" stops at its '-'.
            // Text without '-' always passes.
            foreach (char fieldVal in fieldValueArray)
            {
                if (fieldVal.Equals('-'))
                {
                    if (fieldValueArray.GetValue(0).Equals('-'))
                    {
                        valid = 1;
                        continue;
                    }
                    valid = 0;
                    break;
                }
                valid = 1;
            }

            if (valid == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Check for minus
        /// </summary>
        internal void CheckForMinus(KeyPressEventArgs e)
        {
            // Leaves Handled untouched for other keys, so an earlier filter's decision stands.
            if (e.KeyChar == '-')
                e.Handled = true;
        }

        /// <summary>
        /// Check for keys
        /// </summary>
        internal void CheckForControlKeys(KeyPressEventArgs e)
        {
            // Drops every key except Ctrl+C and Ctrl+V, which blocks typing and backspace while
            // copy and paste still get through.
            if(Convert.ToInt32(e.KeyChar) == 3 || Convert.ToInt32(e.KeyChar) == 22)
                e.Handled = false;          
            else  
                e.Handled = true;            
        }
    }
}
