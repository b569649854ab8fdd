/*
 * Holds a default permission and the per-interaction rules read from XML. GetRuleForInteraction
 * returns the first rule whose interaction type matches, or null when none does.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlRoot("interactionPermissionDefinition")]
public class InteractionPermissionDefinition
{
    [XmlAttribute("defaultPermission")]
    public eInteractionPermissionValue DefaultPermission { get; set; }

    [XmlArray("rules")]
    [XmlArrayItem("rule")]
    public InteractionPermissionRule[] Rules { get; set; }

    public InteractionPermissionRule GetRuleForInteraction(eInteractionType zInteractionType)
    {
        // When several rules share an interaction type, the earliest one wins. Rules must be
        // non-null here, because foreach over a null array throws.
        foreach (InteractionPermissionRule rule in Rules)
        {
            if (rule.InteractionType == zInteractionType)
                return rule;
        }

        return null;
    }
}
