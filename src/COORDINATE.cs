/// <summary>
/// Holds a 3D integer point; every axis starts at int.MaxValue.
/// </summary>
public class COORDINATE
{
    public int x, y, z;

    public COORDINATE()
    {
        x = y = z = int.MaxValue;
    }
}
