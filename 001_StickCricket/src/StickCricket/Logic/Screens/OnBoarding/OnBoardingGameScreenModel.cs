/*
 * Declares an empty internal model with only a no-argument constructor.
 */
namespace StickCricket.Logic.Screens.OnBoarding
{
    internal class OnBoardingGameScreenModel
    {
        public OnBoardingGameScreenModel()
        {
        }
    }
}
