/// <summary>
/// Enumerates the customer kinds a Character can be, set per prefab through its type field.
/// </summary>
public enum CharacterType
{
    Businessman,
    Businesswoman,
    Policeman,
    Veteran,
    OldMan,
    OldWoman,
    Nerd,
    DARE,
    Homeless,
    PunkM,
    PunkF,
    WorkoutM,
    WorkoutF,
    Mother,
    Brat,
    StudentM,
    StudentF,
    Popstar,
    Mascot,
    Obama,
    RonaldReagan
}
