/*
 * Converts values both ways between T1 and T2 through two From overloads.
 */
namespace BindingsRx.Converters
{
    public interface IConverter<T1, T2>
    {
        T1 From(T2 value);

        T2 From(T1 value);
    }
}
