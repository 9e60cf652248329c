/// <summary>
/// Six values, G1 to G6, in declaration order 0 to 5.
/// </summary>
public enum SideResults
{
    G1, G2, G3, G4, G5, G6
}
