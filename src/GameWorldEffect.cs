/*
 * Base runtime effect; controllers set Finished to mark it ready for removal.
 */
using UnityEngine;

public class GameWorldEffect 
{
	public GameWorldEffect(){}
	
	public virtual bool Finished {get; set;}
}
