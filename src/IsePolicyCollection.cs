/*
 * Stores one policy value for each device and one for each uniform, in two dictionaries. The
 * constructor fills both with a given default, so every defined enum member has an entry from the
 * start. The getters and setters for the two kinds are overloads, and the argument type picks
 * between them.
 */
using System;
using System.Collections.Generic;

public class IsePolicyCollection
{
	private Dictionary<eUserDevice, eIsePolicyValue> devicePolicies = new Dictionary<eUserDevice, eIsePolicyValue>();
	private Dictionary<eUserUniform, eIsePolicyValue> uniformPolicies = new Dictionary<eUserUniform, eIsePolicyValue>();

	public IsePolicyCollection( eIsePolicyValue zDefaultValue )
	{
		// Enum.GetValues yields every defined member, including any NONE member. Lookups of
		// defined values therefore always find a key, while a value cast from an undefined number
		// would throw KeyNotFoundException.
		foreach( var device in Enum.GetValues( typeof( eUserDevice ) ) )
		{
			var key = ( eUserDevice )device;
			devicePolicies[key] = zDefaultValue;
		}
		foreach( var uniform in Enum.GetValues( typeof( eUserUniform ) ) )
		{
			var key = ( eUserUniform )uniform;
			uniformPolicies[key] = zDefaultValue;
		}
	}

	public eIsePolicyValue GetPolicyValue( eUserDevice zDevice )
	{
		return devicePolicies[zDevice];
	}

	public eIsePolicyValue GetPolicyValue( eUserUniform zUniform )
	{
		return uniformPolicies[zUniform];
	}

	public void SetPolicyValue( eUserUniform zUniform, eIsePolicyValue zPolicyValue )
	{
		// The dictionary indexer overwrites the existing entry and would add one for a key not
		// seen before.
		uniformPolicies[zUniform] = zPolicyValue; 
	}

	public void SetPolicyValue( eUserDevice zDevice, eIsePolicyValue zPolicyValue )
	{
		devicePolicies[zDevice] = zPolicyValue;
	}
}
