using PriveZa.Data;

namespace PriveZa.Screens.Models
{
    /// <summary>
    /// The data model a screen's presenter and view fetch from the player data.
    /// </summary>
    public interface IScreenModel : IDataModel
    {
    }
}
