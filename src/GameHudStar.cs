using UnityEngine;

/// <summary>
/// One star of a rating: Activate shows it and grows it from nothing to its full size over
/// appearTime, after which it is finished; Deactivate hides it. It is hidden until Activate.
/// </summary>
public class GameHudStar : MonoBehaviour
{
	[SerializeField]
	private float appearTime = 0.4f;
	
	private Vector3 fullScale;
	private float timer;
	private bool scaleKnown;
	
	public void Activate()
	{
		EnsureScaleKnown();
		
		timer = 0f;
		transform.localScale = Vector3.zero;
		gameObject.SetActive(true);
	}
	
	public void Deactivate()
	{
		EnsureScaleKnown();
		
		// A hidden star has nothing left to play.
		timer = appearTime;
		transform.localScale = fullScale;
		gameObject.SetActive(false);
	}
	
	public bool IsFinished()
	{
		return timer >= appearTime;
	}
	
	private void Awake()
	{
		if (!scaleKnown)
		{
			Deactivate();
		}
	}
	
	private void Update()
	{
		if (IsFinished())
		{
			return;
		}
		
		timer += Time.deltaTime;
		transform.localScale = fullScale * Mathf.Clamp01(timer / appearTime);
	}
	
	/// <summary>
	/// The size the star was laid out with is its full size; read before anything scales it.
	/// </summary>
	private void EnsureScaleKnown()
	{
		if (scaleKnown)
		{
			return;
		}
		scaleKnown = true;
		
		fullScale = transform.localScale;
	}
}
