/*
 * A screen transition, described only by its duration in milliseconds.
 */
namespace PriveZa.Screens.Transitions
{
    public interface ITransition
    {
        int DurationInMilliSeconds { get; }
    }
}
