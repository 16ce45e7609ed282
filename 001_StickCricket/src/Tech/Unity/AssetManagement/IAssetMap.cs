/*
 * Maps an asset key object to its asset path string.
 */
namespace Tech.Unity.AssetManagement
{
    public interface IAssetMap
    {
        string GetAssetPathFromKey( object assetKey );
    }
}
