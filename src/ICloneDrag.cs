/// <summary>
/// Creates a clone and destroys it.
/// </summary>
public interface ICloneDrag
{
    void Clone();

    void DestoryClone();
}
