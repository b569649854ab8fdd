using UnityEngine;

/// <summary>
/// A route an entity moves along, measured by distance from its start.
/// </summary>
public interface IFollowablePath {
	string Id { get; }
	float Length { get; }
	Vector2 GetPosition( float zDistanceAlong );
	Vector2 GetEnd();
}
