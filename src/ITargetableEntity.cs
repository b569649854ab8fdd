/// <summary>
/// Anything that can be targeted, identified only by an integer unique id.
/// </summary>
public interface ITargetableEntity {
	int UniqueId { get; }
}
