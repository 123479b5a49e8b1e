/*
 * Binding direction modes: Default 0, OneWay 1 and TwoWay 2.
 */
namespace BindingsRx
{
    public enum BindingTypes
    {
        Default = 0,
        OneWay = 1,
        TwoWay = 2,
    }
}
