/*
 * Transition with zero duration, so the screen change takes no animation time.
 */
namespace PriveZa.Screens.Transitions
{
    public class ImmediateTransition : ITransition
    {
        public ImmediateTransition()
        {
        }

        public int DurationInMilliSeconds => 0;
    }
}
