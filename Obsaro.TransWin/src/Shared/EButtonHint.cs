/*
 * Declares four button-hint values, numbered 0 to 3 in the order written.
 */
using Obsaro.F6.Model;
using CysaRo.LocalizedStrings;

namespace Obsaro.TransWin.Shared
{
	public enum EButtonHint
	{
        New,
        Save,
        Close,
        Run,
	} // enum EButtonHint
} // namespace Obsaro.TransWin.Shared
