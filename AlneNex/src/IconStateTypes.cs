/// <summary>
/// Two-value icon state; DeActive comes first, so it is the enum's default value.
/// </summary>
public enum IconStateTypes
{
    DeActive,
    Active
}
