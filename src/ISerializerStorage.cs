/// <summary>
/// Loads from or saves to an ISerializerStream.
/// </summary>
public interface ISerializerStorage
{
    void Load(ISerializerStream stream);

    void Save(ISerializerStream stream);
}
