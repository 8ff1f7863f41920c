/*
 * Holds a maximum and a current hit-point value as plain fields, with no behavior.
 */
using AssemblyCSharp;

public class BloodPoolData
{
    public int MaxHp;
    public int currentHp;
}
