/*
 * Contract for loading, saving and checking stored sync settings, and for making sure a
 * certificate exists.
 */
namespace Syvetix.Sync
{
    public interface ISettingsLoader
    {
        T Load<T>();
        void Save(SyncSettings settings);
        bool HasSettings();
        void CreateCertFromRegIfNeeded();
    }
}
