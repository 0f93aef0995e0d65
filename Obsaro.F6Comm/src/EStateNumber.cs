/*
 * Names special state numbers, all negative from -1 to -10; Next is -8, between Error2 and Error3.
 */
namespace Obsaro.F6.Protocol {
    public enum EStateNumber {
        Unused = -1,
        End1 = -2,
        End2 = -3,
        End3 = -4,
        End4 = -5,
        Error1 = -6,
        Error2 = -7,
        Next = -8,
        Error3 = -9,
        Error4 = -10,
	}
}
