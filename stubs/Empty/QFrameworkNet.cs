// Stand-in for QFramework's networking and PTSimulate types, named only in the delegate and
// interface declarations of src/QFramework/QFrameworkTypes.cs.
namespace QFramework
{
    public interface ISocketClientToken
    {
    }

    public class PTSimulateAction
    {
    }
}
