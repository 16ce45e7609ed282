/*
 * A section groups screens under one ScreenController and has a default screen ID. It loads as a
 * coroutine, moves to screens by ID, and can be deleted.
 */
using PriveZa.Screens.Controller;
using Tech.Flow;
using System.Collections;

namespace PriveZa.Sections
{
    public interface ISection
    {
        int SectionID { get; }
        int DefaultScreenID { get; }
        ScreenController ScreenController { get; }

        IEnumerator LoadAsync();
        Future<IScreenPresenter> TransitionToScreen( int screenID, bool clearScreenStack = false );
        void Delete();
    }
}
