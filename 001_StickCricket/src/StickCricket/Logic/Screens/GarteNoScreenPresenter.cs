/*
 * Base presenter for screens owned by a section. It passes the view and the global player data to
 * the base presenter, registers itself as a dependant of the given section, and deletes its view
 * when it is deleted.
 */
using PriveZa.Screens.Presenter;
using StickCricket.Logic.Sections;
using StickCricket.Logic.Core;

namespace StickCricket.Logic.Screens
{
    public abstract class GarteNoScreenPresenter<TView, TModel, TSection> : ScreenPresenter<TView, TModel>
        where TView : IScreenView
        where TModel : PriveZa.Screens.Models.IScreenModel
        where TSection : Section
    {
        public TSection Section;

        public GarteNoScreenPresenter(TView view, TSection section, string name = "GarteNoScreenPresenter")
            : base(view, Globals.PlayerData, name)
        {
            Section = section;
            Section.AddDependant(this);

            Deleted += (t) => View.Delete();
        }

        /// <summary>
        /// Both bar flags default to off; subclasses override them to ask for the top or bottom
        /// bar.
        /// </summary>
        public virtual bool ShowTopConsumablesBar => false;

        public virtual bool ShowBottomNavigationBar => false;
    }
}
