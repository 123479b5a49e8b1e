/// <summary>
/// Button roles: NotDefined 0, Previous 1 and Next 2.
/// </summary>
public enum ButtonTypes
{
    NotDefined = 0,
    Previous = 1,
    Next = 2,
}
