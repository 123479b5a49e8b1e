/// <summary>
/// Day periods, and objects that write and read themselves to a stream.
/// </summary>
public enum TIMEQUANTUM
{
    WeeHours,

    AM,

    Midday,

    PM,

    Night
}

public interface IUFSerializable
{
    string Identifier { get; }

    void Write(ISerializerStream stream);

    void Read(ISerializerStream stream);
}
