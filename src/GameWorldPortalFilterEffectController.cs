/*
 * Portal filter effect that uses the inherited curve-driven position lerp unchanged.
 */
using UnityEngine;

public class GameWorldPortalFilterEffectController : GameWorldPosLerpEffectController
{
}
