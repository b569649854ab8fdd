using UnityEngine;

/// <summary>
/// Size in pixels and tap collider of the level background being shown.
/// </summary>
public interface IBackgroundInformationProvider {
	float BackgroundWidth { get; }
	float BackgroundHeight { get; }
	Collider Collider { get; }
}
