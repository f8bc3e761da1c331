/*
 * Empty marker interface that IEvenBusConnection requires of its type argument.
 */
namespace EventBus.Interfaces.Bus
{
    public interface IConnectionBus
    {
    }
}
