/*
 * Screen view base that also keeps the section it belongs to, and that section's view as a Scope;
 * the cast throws if the view is not a Scope.
 */
using StickCricket.Logic.Sections;
using PriveZa.Screens.Models;
using Tech.Unity;

namespace StickCricket.View.Screens.View
{
    public abstract class SectionScreenView<TModel, TSection> : ScreenView<TModel>
        where TModel : IScreenModel
        where TSection : Section
    {
        protected readonly TSection Section;
        protected readonly Scope SectionScope;

        public SectionScreenView(TSection section, string name = "Section Screen View") : base(name)
        {
            Section = section;
            SectionScope = (Scope)Section.View;
        }
    }
}
