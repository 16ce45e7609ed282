/*
 * Base for sections: a Transient that holds the section view and deletes it when the section is
 * deleted. Subclasses supply Type, whose int value is SectionID, and ScreenController. LoadAsync
 * loads the view, and subclasses extend it to build their controller.
 */
using System.Collections;
using Tech.Flow;
using PriveZa.Screens.Controller;
using PriveZa.Sections;
using PriveZa.Screens.Transitions;

namespace StickCricket.Logic.Sections
{
    public abstract class Section : Transient, ISection
    {
        public readonly ISectionView View;

        public Section (ISectionView view, string name = "Section") : base (name)
        {
            View = view;

            Deleted += (t) => View.Delete();
        }

        public abstract SectionType Type { get; }

        public int SectionID => (int)Type;

        /// <summary>
        /// Screen ID 0 unless a subclass overrides it.
        /// </summary>
        public virtual int DefaultScreenID => 0;

        public virtual IEnumerator LoadAsync()
        {
            yield return View.LoadAsync();
        }

        public Future<IScreenPresenter> TransitionToScreen(int screenID, bool clearScreenStack = false)
        {
            // Needs ScreenController to exist; subclasses create it in LoadAsync, so calling this
            // earlier throws NullReferenceException. The transition is always immediate.
            return ScreenController.TransitionToScreen(screenID, new ImmediateTransition(), clearScreenStack);
        }

        public abstract ScreenController ScreenController { get; }
    }
}
