/*
 * View for a section: it loads as a coroutine and can be deleted.
 */
using System.Collections;

namespace PriveZa.Sections
{
    public interface ISectionView
    {
        IEnumerator LoadAsync();
        void Delete();
    }
}
