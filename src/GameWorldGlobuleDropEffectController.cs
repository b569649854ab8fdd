/*
 * Drops a collectable globule from its spawn point to a random nearby offset while spinning a
 * child transform. The offset is chosen on each activation, and the movement follows the inherited
 * curve.
 */
using UnityEngine;
using System;

public class GameWorldGlobuleDropEffectController : GameWorldPosLerpEffectController 
{
	[SerializeField]
	private int heightMin;
	[SerializeField]
	private int heightMax;
	[SerializeField]
	private int widthMin;
	[SerializeField]
	private int widthMax;
	
	[SerializeField]
	private float frequency;
	[SerializeField]
	private Transform transformToRotate;
	
	public override void Activate (GameWorldEffectData zData)
	{
		// This must run before base.Activate, which adds the start position to endPos and so turns
		// the random offset into an absolute target.
		setOffsetEndPos();
		
		base.Activate(zData);
	}

    public override void UpdateState(float dt)
    {
		timer += dt;
        float percentage = timer/duration;
        percentage = Mathf.Clamp(percentage, 0f, 1f);
        percentage = curve.Evaluate(percentage);
        Vector2 curPos = Vector2.Lerp(startPos, endPos, percentage);
        transform.localPosition = curPos;
    }
    
    private void setOffsetEndPos()
    {
		// Integer Random.Range excludes the maximum; e.g. widthMin -20 and widthMax 20 give -20 to
		// 19.
		int randWidth = UnityEngine.Random.Range(widthMin, widthMax); 
		int randHeight = UnityEngine.Random.Range(heightMin, heightMax); 
		
		endPos = new Vector2(randWidth, randHeight); 	
    }
    
    private void Update ()
    {
    	// Rotates by frequency degrees on every rendered frame, separately from UpdateState.
    	transformToRotate.Rotate(Vector3.forward, frequency);
    }
}
