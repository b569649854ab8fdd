/// <summary>
/// Exposes the index of the current wave and a float time for it.
/// </summary>
public interface IWaveTimeProvider {
	int CurrentWaveIndex { get; }
	float CurrentWaveTime { get; }
}
