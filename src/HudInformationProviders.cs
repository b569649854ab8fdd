/*
 * Two read-only query interfaces for the game HUD: one gives the 2D position of the button for
 * each build, upgrade or policy option, and the other returns wave and whole-game statistics
 * reports.
 */
using UnityEngine;

public interface IGameHudInformationProvider {
	Vector2 GetTowerBuildButtonPos( eTowerType zTowerType );
	Vector2 GetTowerUpgradeButtonPos( eTowerUpgradeType zTowerUpgradeType );
	Vector2 GetIsePolicyButtonPos( eIsePolicySubType zPolicyType );
	Vector2 GetUserPortalUpgradeButtonPos( eUserPortalUpgradeType zUpgradeType );
    Vector2 GetHubUpgradeButtonPos( eHubUpgradeType zUpgradeType );
}

public interface IGameSessionInformationProvider {
	GameSessionStatsWaveReport GetCurrentWaveReport();
	GameSessionStatsWaveReport GetGameReport();
}
