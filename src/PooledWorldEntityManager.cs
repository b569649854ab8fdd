/*
 * Recycles entities instead of destroying them: removed entities are deactivated and kept in
 * entityPool, and Clear finally destroys the pooled objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class PooledWorldEntityManager<T> : WorldEntityManager<T> where T : WorldEntity 
{
	protected List<T> entityPool = new List<T>();
	
	protected PooledWorldEntityManager(GameObject zEntityContainer) : base(zEntityContainer)
	{
	}
	
	protected override void DestroyEntity(T entity)
	{
		// Dropping tap and press listeners stops a reused entity from calling handlers left over
		// from its previous use.
		entity.OnTapped.RemoveAllListeners();
		entity.OnPressed.RemoveAllListeners();

		entity.gameObject.SetActive(false);
		entityPool.Add(entity);
	}
	
	public override void Clear()
	{
		foreach(T entity in entityPool)
		{
			GameObject.Destroy(entity.gameObject);
		}
		
		entityPool.Clear();
		
		base.Clear();
	}
}
