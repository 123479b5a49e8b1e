/*
 * Wraps the UniRx input and output streams of a T binding.
 */
namespace BindingsRx.Filters
{
    public interface IFilter<T>
    {
        UniRx.IObservable<T> InputFilter(UniRx.IObservable<T> inputStream);

        UniRx.IObservable<T> OutputFilter(UniRx.IObservable<T> outputStream);
    }
}
