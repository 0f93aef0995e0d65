namespace Obsaro.F6.Model
{
    public enum ECreepAction
    {
        None = 0,
        Down = 1,
        Up = 2,
        Noop = 3,
        Sense = 4,
        Undefined = 5,
        OperateSet = 6,
        Stop = 7,
        BackToZero = 8
    }
}
