/*
 * Threat killed effect that uses the base timer behaviour unchanged.
 */
using UnityEngine;

public class GameWorldThreatKilledEffectController : GameWorldEffectsController
{

}
