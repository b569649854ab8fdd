/*
 * Turns gameplay outcomes into score, currency and game-over signals for listeners. Gate
 * resolutions, tower kills and trashed traffic raise the productivity or security totals and the
 * per-wave counts. Each award then checks whether the wave's points have crossed the next
 * percentage milestone and, if so, raises spawn requests for globules at the award position.
 * Collecting a globule adds currency, which fires currency-changed and points-earned events, while
 * infection changes can fire game over. HandlePreWaveData must run before each wave, because it
 * resets the per-wave counters and supplies the globule counts and point maxima that the milestone
 * maths divides by.
 */
using UnityEngine;

/// <summary>
/// Carries the kind of collectable to spawn and the world position of the award that earned it; in
/// this class it is built only in CalculateGlobuleDrop.
/// </summary>
public class CollectableSpawnRequestEvent
{
    public Vector2 PosInWorld { get; private set; }
    public eCollectableType CollectableType { get; private set; }

    public CollectableSpawnRequestEvent(eCollectableType zCollectableType, Vector2 zPosInWorld)
    {
        this.CollectableType = zCollectableType;
        this.PosInWorld = zPosInWorld;
    }
}

public class GameScoreController : IScoreInformationProvider
{
    public IListenableEvent<GameOverEvent> OnGameOver { get { return this.onGameOver; } }
    public IListenableEvent<PointEarnedEvent> OnPointsEarnedEvent { get { return this.onPointsEarnedEvent; } }
    public IListenableEvent<CurrencyChangedEvent> OnCurrencyChangedEvent { get { return this.onCurrencyChangedEvent; } }
    public IListenableEvent<CollectableSpawnRequestEvent> OnGlobuleSpawnRequest { get { return this.onGlobuleSpawnRequestEvent; } }

    /// <summary>
    /// The setter writes the balance directly and raises no currency-changed event, unlike
    /// AwardCurrency and SpendCurrency.
    /// </summary>
    public float Currency
    {
        get { return this.currency; }
        set { currency = value; }
    }
    public float HubInfection { get { return this.hubInfection; } }
    public int Productivity { get { return this.productivity; } }
    public int Security { get { return this.security; } }

    public int ProductivityInWave { get { return this.productivityInWave; } }
    public int SecurityInWave { get { return this.securityInWave; } }

    public int ProductivityGlobulesInWave { get { return this.productivityGlobulesInWave; } }
    public int SecurityGlobulesInWave { get { return this.securityGlobulesInWave; } }

    public int ProductivityGlobulesCollected { get { return this.productivityGlobulesCollected; } }
    public int SecurityGlobulesCollected { get { return this.securityGlobulesCollected; } }

    public int ProductivityGlobulesCollectedThisWave { get { return this.productivityGlobulesCollectedThisWave; } }
    public int SecurityGlobulesCollectedThisWave { get { return this.securityGlobulesCollectedThisWave; } }

    public int GlobulesCollectedThisWave { get { return this.globulesCollectedThisWave; } }

    /// <summary>
    /// Points added per scoring action; these are static and writable, so a change applies to every
    /// instance.
    /// </summary>
    public static int SECURITY_POINTS_INCREMENT = 1;
    public static int PRODUCTIVITY_POINTS_INCREMENT = 1;

    private float currency;

    private float hubInfection;
    private int productivity;
    private int security;

    private int productivityInWave;
    private int securityInWave;

    private int productivityGlobulesInWave;
    private int securityGlobulesInWave;

    /// <summary>
    /// Point totals for a full wave, set by HandlePreWaveData; CalculateGlobuleDrop divides the
    /// in-wave points by these to get a percentage.
    /// </summary>
    private int maxProductivityInWave;
    private int maxSecurityInWave;

    private int productivityGlobulesCollected;
    private int securityGlobulesCollected;

    private int productivityGlobulesCollectedThisWave;
    private int securityGlobulesCollectedThisWave;

    /// <summary>
    /// Counts pickups this wave but stops at the number of pickup sound variations, so it also
    /// serves as the variation index.
    /// </summary>
    private int globulesCollectedThisWave;

    /// <summary>
    /// Globules already requested this wave, one counter per score type; each is compared with the
    /// wave's globule count so no more are requested than the wave allows.
    /// </summary>
    private int prodDropped;
    private int secDropped;

    private SafeEvent<GameOverEvent> onGameOver = new SafeEvent<GameOverEvent>();
    private SafeEvent<PointEarnedEvent> onPointsEarnedEvent = new SafeEvent<PointEarnedEvent>();
    private SafeEvent<CurrencyChangedEvent> onCurrencyChangedEvent = new SafeEvent<CurrencyChangedEvent>();
    private SafeEvent<CollectableSpawnRequestEvent> onGlobuleSpawnRequestEvent = new SafeEvent<CollectableSpawnRequestEvent>();

    public GameScoreController()
    {
        // Registers a debug cheat that awards 100 currency through AwardCurrency, so the usual
        // events and stats fire.
        StaticCheatObject.RegisterForCheat<float>("Get 100 Gold", this.AwardCurrency, KeyCode.F4, 100f);
    }

    public void ProcessTrafficResolvedAtGate(TrafficResolvedAtPortalEvent zResolutionEvent)
    {
        // Productivity is earned only when traffic that should pass is let through; a wrong allow
        // or a wrong block earns nothing here.
        if (zResolutionEvent.correctAction == eTrafficPortalAction.ALLOW &&
            zResolutionEvent.actionTaken == eTrafficPortalAction.ALLOW)
        {
            this.AwardProductivity(PRODUCTIVITY_POINTS_INCREMENT, zResolutionEvent.posInWorld);

            // User traffic correctly allowed at an ISE-upgraded portal is also recorded in the
            // player stats.
            if (zResolutionEvent.trafficType == eTrafficType.USER &&
                zResolutionEvent.portalUpgradedState == eUserPortalUpgradeType.ISE )
            {
                SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordAuthorisedUserTraffic();

            }
        }

        // Security is given for any block of threat-bearing user traffic, whether or not blocking
        // was marked as the correct action.
        if (zResolutionEvent.trafficType == eTrafficType.USER && zResolutionEvent.actionTaken == eTrafficPortalAction.BLOCK &&
            zResolutionEvent.containedThreat != eThreatType.NONE)
        {
            this.AwardSecurity(SECURITY_POINTS_INCREMENT, zResolutionEvent.posInWorld);
        }
    }

    public void ProcessThreatKilledByTower(ThreatDeathInfo zDeathInfo)
    {
        // Hacker-spawned threats give no security when killed.
        if (zDeathInfo.spawnOrigin == eThreatSpawnOrigin.HACKER)
        {
            return;
        }

        this.AwardSecurity(SECURITY_POINTS_INCREMENT, zDeathInfo.posInWorld);
    }

    public void HandleTrafficTrashedByTower(TrafficTrashedByTowerEvent zEvent)
    {
        // Every trashed item earns security, whether or not it carried a concealed threat.
        this.AwardSecurity(SECURITY_POINTS_INCREMENT, zEvent.posInWorld);
    }

    public void ProcessInfectionLevelChange(float zInfectionLevelChange)
    {
        // Infection accumulates, and negative changes lower it. Every call that leaves it at or
        // above THREAT_INFECTION_MAX fires game over again, unless the CheatDeath boot flag is
        // set.
        this.hubInfection += zInfectionLevelChange;

        if (this.hubInfection >= GameConstants.THREAT_INFECTION_MAX && BootProfile.Prefab.CheatDeath == false)
        {
            this.onGameOver.Trigger(new GameOverEvent());
        }
    }

    public void HandleAwardCurrencyEvent( ScriptedAwardCurrencyEvent zEvent )
    {
        AwardCurrency( zEvent.amount );
        UnityDebugLog.Log( "award currency");
    }

    public void HandleCollectableCollected(eCollectableType zCollectableType, Vector2 zCollectablePosition)
    {
        // Only the two globule types change the lifetime counts; any other type still plays the
        // sound and pays currency below.
        switch (zCollectableType)
        {
            case eCollectableType.SECURITY_GLOBULE:
                this.securityGlobulesCollected++;
                break;
            case eCollectableType.PRODUCTIVITY_GLOBULE:
                this.productivityGlobulesCollected++;
                break;
        }

        AudioData globuleAudioData = SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData("pointPickup");
        // Example with three "pointPickup" variations: pickups one to three play pointPickup_1 to
        // pointPickup_3, and every further pickup this wave stays on pointPickup_3.
        if (this.globulesCollectedThisWave < globuleAudioData.Variation.Length)
        {
            this.globulesCollectedThisWave ++;
        }
        
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShotVariation ("pointPickup", "pointPickup_" + this.globulesCollectedThisWave.ToString(), 1.0f);

        this.AwardCurrency(GameConstants.CURRENCY_EARNED_PER_GLOBULE);
    }

    private void AwardSecurity(int zNumPoints, Vector2 zPosInWorld)
    {
        this.security += zNumPoints;
        this.securityInWave += zNumPoints;
        this.CalculateGlobuleDrop(zPosInWorld, eScoreType.SECURITY);
    }

    private void AwardProductivity(int zNumPoints, Vector2 zPosInWorld)
    {
        this.productivity += zNumPoints;
        this.productivityInWave += zNumPoints;
        this.CalculateGlobuleDrop(zPosInWorld, eScoreType.PRODUCTIVITY);
    }

    private void AwardCurrency(float zAmount)
    {
        // The currency-changed event carries the old and new balance; the points event follows
        // with the amount truncated to int (2.7 becomes 2) and a zero position.
        var previousAmount = this.currency;
        this.currency += zAmount;
        this.onCurrencyChangedEvent.Trigger(new CurrencyChangedEvent(previousAmount, this.currency));
        this.onPointsEarnedEvent.Trigger(new PointEarnedEvent(eScoreType.CURRENCY, (int)zAmount, Vector2.zero));

        SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordGoldEarned(zAmount);
    }

    public void SpendCurrency(float zAmount)
    {
        // Raises the same currency-changed event as an award, but no points event, and plays the
        // spend sound.
        var previousAmount = this.currency;
        this.currency -= zAmount;
        this.onCurrencyChangedEvent.Trigger(new CurrencyChangedEvent(previousAmount, this.currency));

        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("spendCurrency", string.Empty, 1.0f);
    }

    /// <summary>
    /// Requests zero or more globules for one award. If globules remain for the score type, it
    /// computes the next milestone, an even share of 100 percent, and the share of the wave's
    /// maximum points earned so far. The loop then requests one globule per milestone passed, so a
    /// large jump can yield several. Example: 4 globules and a maximum of 20 give milestones 25,
    /// 50, 75 and 100; reaching 5 points is 25 percent and drops the first globule, and a jump from
    /// 5 to 15 points (75 percent) drops two more in one call.
    /// </summary>
    private void CalculateGlobuleDrop(Vector2 zPosInWorld, eScoreType zScoreType)
    {
        // These defaults keep the loop from running when no globules remain for the type, since 0
        // is below 1.
        float nextMilestonePercent = 1;
        float percentage = 0;
        eCollectableType collectableType = eCollectableType.NONE;

        if (zScoreType == eScoreType.PRODUCTIVITY)
        {
            if (this.prodDropped < this.ProductivityGlobulesInWave)
            {
                nextMilestonePercent = this.CalculateMilestone(ProductivityGlobulesInWave, this.prodDropped);
                percentage = (float)ProductivityInWave / this.maxProductivityInWave * 100;
            }
        }
        else if (zScoreType == eScoreType.SECURITY)
        {
            if (this.secDropped < this.SecurityGlobulesInWave)
            {
                nextMilestonePercent = this.CalculateMilestone(this.SecurityGlobulesInWave, this.secDropped);
                percentage = (float)this.SecurityInWave / this.maxSecurityInWave * 100;
            }
        }

        // The second condition stops at the wave's globule count, even if the percentage is past
        // later milestones.
        while (percentage >= nextMilestonePercent &&
               (zScoreType == eScoreType.PRODUCTIVITY ? this.prodDropped < this.productivityGlobulesInWave : this.secDropped < this.securityGlobulesInWave))
        {
            if (zScoreType == eScoreType.PRODUCTIVITY)
            {
                this.prodDropped++;
                collectableType = eCollectableType.PRODUCTIVITY_GLOBULE;

                nextMilestonePercent = this.CalculateMilestone(ProductivityGlobulesInWave, this.prodDropped);
            }
            else if (zScoreType == eScoreType.SECURITY)
            {
                this.secDropped++;
                collectableType = eCollectableType.SECURITY_GLOBULE;

                nextMilestonePercent = this.CalculateMilestone(SecurityGlobulesInWave, this.secDropped);
            }
           
            this.onGlobuleSpawnRequestEvent.Trigger(new CollectableSpawnRequestEvent(collectableType, zPosInWorld));
        }
    }

    private float CalculateMilestone(float zGlobulesInWave, float zGlobulesDropped)
    {
        // Percentage at which the next globule is due; for example, 100 / 4 * (1 + 1) = 50 for the
        // second of four.
        return 100 / zGlobulesInWave * (zGlobulesDropped + 1);
    }

    public void HandlePreWaveData(PreWaveDataShareEvent zEvent)
    {
        // Resetting the drop and per-wave counters makes the milestones start over; lifetime
        // totals and currency carry over between waves.
        this.prodDropped = 0;
        this.secDropped = 0;

        this.securityInWave = 0;
        this.productivityInWave = 0;

        this.securityGlobulesCollectedThisWave = 0;
        this.productivityGlobulesCollectedThisWave = 0;

        this.globulesCollectedThisWave = 0;

        this.productivityGlobulesInWave = zEvent.productivityGlobulesInWave;
        this.securityGlobulesInWave = zEvent.securityGlobulesInWave;

        this.maxProductivityInWave = zEvent.maxProductivityInWave;
        this.maxSecurityInWave = zEvent.maxSecurityInWave;
    }
}
