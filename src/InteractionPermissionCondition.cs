/*
 * Base for conditions that decide, from a dictionary of named parameters, whether a permission
 * rule's requirement holds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


[Serializable]
public abstract class InteractionPermissionCondition
{
	#region Public interface

	public abstract bool IsSatisfied( Dictionary<string, object> zParams );

	#endregion

	#region Private members
	#endregion
}
