/// <summary>
/// Holds the current instance of T; subclasses assign themselves from their constructors, so the
/// last one created is the one in use.
/// </summary>
public class Singleton<T> where T : class
{
	public static T Instance { get; set; }
}
