// Stand-in for uFrame's ISerializerStream: src only names it in signatures and calls none of its members.
public interface ISerializerStream
{
}
