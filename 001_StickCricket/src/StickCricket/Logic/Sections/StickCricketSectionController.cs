/*
 * Lets callers switch sections by a SectionType value instead of a raw integer id.
 */
using Tech.Flow;
using PriveZa.Sections;
using PriveZa.Screens.Controller;
using StickCricket;

namespace StickCricket.Logic.Sections
{
    public class StickCricketSectionController : SectionController
    {
        public StickCricketSectionController(IScreenPresenter loadingScreenPresenter, ISectionFactory sectionFactory) : base(loadingScreenPresenter, sectionFactory)
        {

        }

        public Transient TransitionToSection(SectionType sectionType)
        {
            // Casts the enum to its underlying integer and returns the Transient from the integer
            // overload.
            return TransitionToSection((int)sectionType);
        }
    }
}
