/*
 * Spawns and ages floating HUD effects. Point, spend, currency and infection events pick a prefab
 * from the serialized list, turn the world position into NGUI space and add the clone to a shared
 * effects list. Update advances every effect each frame and removes finished ones at end of frame,
 * while Clear destroys them all at once. The boot profile's debug flag suppresses new effects, and
 * showHudEffects suppresses only currency effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameHudEffectsManager : MonoBehaviour
{
	/// <summary>
	/// NGUI units added to y so spend amounts appear above the socket or tower.
	/// </summary>
	const int SPEND_EFFECT_VERTICAL_OFFSET = 175;

	public IWorldCoordinateSystem WorldCoordinateSystem { get; set; }
	public ITowerSocketInformationProvider SocketInfo { get; set; }
	public IScoreInformationProvider ScoreInfo { get; set; }
	public ITowerInformationProvider TowerInfo { get; set; }
	[SerializeField]
	List<GameHudEffect> prefabs;
	List<GameHudEffect> effects = new List<GameHudEffect>();
	bool showHudEffects = true;
	[SerializeField]
	UIWidget currencyPosWidget;

	public bool debug_NOFX { get { return BootProfile.Prefab.DebugDisableEffects; } }

	public void Initialise()
	{
		showHudEffects = true;
	}

	public void HandlePointsEarnedEvent( PointEarnedEvent zEvent )
	{
		if ( debug_NOFX )
			return;

		// Prevent starting hud effects during a scripted user request to prevent
		// hud effect spawn. Note: CURRENCY is the only effect shown briefly during
		// the starting tower prompt. Leaving INFECTION and SCORE active, until
		// those effects are found to cause detraction during other prompts.
		if ( !showHudEffects && zEvent.ScoreType == eScoreType.CURRENCY )
			return;

		var prefab = GetScorePrefab( zEvent.ScoreType );

		var data = new GameHudEffectData();
		var posNgui = WorldCoordinateSystem.InWorldToNgui( zEvent.PosInWorld );

		data.pos = posNgui;
		data.amount = zEvent.Amount;

		// If this is a currency event then position it next to the currency widget instead of where the tower died.
		if ( zEvent.ScoreType == eScoreType.CURRENCY )
			data.pos = currencyPosWidget.transform.localPosition;

		Spawn( prefab, data );
	}

	public void HandleInfectionGainedEvent()
	{
		if ( debug_NOFX )
			return;

		// An infection effect already in the list is reused and updated rather than spawning
		// another.
		var infectionEffect = effects.Find( p => p is GameHudInfectionEffect ) as GameHudInfectionEffect;

		if ( infectionEffect == null )
		{
			var prefab = GetScorePrefab( eScoreType.INFECTIONLEVEL );

			var data = new GameHudEffectData();

			infectionEffect = Spawn( prefab, data ) as GameHudInfectionEffect;
		}

		infectionEffect.ChangeInfection( ScoreInfo.HubInfection );
	}

	public void HandleTowerPurchaseEvent( TowerPurchaseEvent zEvent )
	{
		if ( debug_NOFX )
			return;

		var prefab = GetScorePrefab( eScoreType.SPEND );

		var data = new GameHudEffectData();

		Vector2 posInWorld = SocketInfo.GetSocketPositionByEntityUid( zEvent.socketUid );

		var posInNgui = WorldCoordinateSystem.InWorldToNgui( posInWorld );

		posInNgui += new Vector2( 0, SPEND_EFFECT_VERTICAL_OFFSET );

		data.pos = posInNgui;
		// If the cost is fractional, the int cast truncates it: 12.9 shows as 12.
		data.amount = (int)zEvent.towerCost;

		Spawn( prefab, data );
	}

	public void HandleTowerUpgradeEvent( TowerUpgradeEvent zEvent )
	{
		if ( debug_NOFX )
			return;

		var prefab = GetScorePrefab( eScoreType.SPEND );

		var data = new GameHudEffectData();

		Vector2 posInWorld = TowerInfo.GetTowerPositionByEntityUid( zEvent.entityUid );

		var posInNgui = WorldCoordinateSystem.InWorldToNgui( posInWorld );

		posInNgui += new Vector2( 0, SPEND_EFFECT_VERTICAL_OFFSET );

		data.pos = posInNgui;
		data.amount = (int)zEvent.upgradeCost;

		Spawn( prefab, data );
	}

	public void Clear()
	{
		foreach ( var effect in effects )
		{
			Destroy( effect.gameObject );
		}
		effects.Clear();
	}

	/// <summary>
	/// Returns null with a warning when no prefab matched; otherwise clones the prefab under this
	/// object, activates it with the data and tracks it.
	/// </summary>
	GameHudEffect Spawn( GameHudEffect prefab, GameHudEffectData data )
	{
		if ( prefab == null )
		{
			Debug.LogWarning( "No effect" );
			return null;
		}

		var effect = prefab.gameObject.InstantiateClone<GameHudEffect>( gameObject );

		effect.Activate( data );
		effects.Add( effect );
		return effect;
	}

	public void Update()
	{
		var dt = Time.deltaTime;

		// Finished effects are not removed inside this foreach, since changing the list there
		// throws; removal is deferred to a coroutine.
		foreach ( var effect in effects )
		{
			effect.AdvanceTime( dt );
			if ( effect.Finished )
			{
				StartCoroutine( RemoveEffect( effect ) );
			}
		}
	}

	IEnumerator RemoveEffect( GameHudEffect effect )
	{
		// Waiting for end of frame lets this frame's loop finish first; the null check covers
		// effects that Clear destroyed in the meantime.
		yield return new WaitForEndOfFrame();

		if ( effect != null )
		{
			effects.Remove( effect );
			Destroy(effect.gameObject);
		}
	}

	/// <summary>
	/// Scans prefabs in list order and returns the first match: a score effect with the same
	/// ScoreType, any currency effect for CURRENCY, any infection effect for INFECTIONLEVEL,
	/// otherwise null. A CURRENCY score effect listed earlier wins over a currency effect.
	/// </summary>
	GameHudEffect GetScorePrefab( eScoreType zScoreType )
	{
		foreach ( var prefab in prefabs )
		{
			var normalEffect = prefab as GameHudScoreEffect;

			if ( normalEffect != null && normalEffect.ScoreType == zScoreType )
			{
				return normalEffect;
			}

			var currencyEffect = prefab as GameHudCurrencyEffect;

			if ( currencyEffect != null && zScoreType == eScoreType.CURRENCY )
			{
				return currencyEffect;
			}

			var infectionEffect = prefab as GameHudInfectionEffect;

			if ( infectionEffect != null && zScoreType == eScoreType.INFECTIONLEVEL )
			{
				return infectionEffect;
			}
		}

		return null;
	}

	public void PreventHudEffects()
	{
		showHudEffects = false;
	}

	public void ShowHudEffects()
	{
		showHudEffects = true;
	}
}
