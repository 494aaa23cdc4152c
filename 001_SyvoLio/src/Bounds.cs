/// <summary>
/// Holds a pair of integer limits as a mutable value type.
/// </summary>
internal struct Bounds {
    public int Minimum;
    public int Maximum;
}
