/*
 * Creates an ISection from its integer section ID.
 */
namespace PriveZa.Sections
{
    public interface ISectionFactory
    {
        ISection CreateSection( int sectionID );
    }
}
