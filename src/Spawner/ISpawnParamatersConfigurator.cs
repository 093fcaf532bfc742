namespace PelsaLio.Spawner {
    /// <summary>
    /// Fills parts of the SpawnParameters that Spawner builds for each Spawn call.
    /// </summary>
    public interface ISpawnParamatersConfigurator {
        void Configure(SpawnParameters parameters);
    }
}
