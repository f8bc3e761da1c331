/*
 * Empty marker for a connection, generic over an IConnectionBus type.
 */
namespace EventBus.Interfaces.Bus
{
    public interface IEvenBusConnection<I> where I : IConnectionBus
    {
    }
}
