using System;
using System.Reflection;

public static class SafeEventHelper
{
	/// <summary>
	/// Clears the listeners of every SafeEvent and SafeEvent&lt;T&gt; held in the owner's own instance
	/// fields, public or not, declared on its type or any base type. Events held by objects the owner
	/// points to are left alone.
	/// </summary>
	public static void SuperRemoveAll(this object zOwner)
	{
		BindingFlags lFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		for (Type lType = zOwner.GetType(); lType != null; lType = lType.BaseType)
		{
			foreach (FieldInfo lField in lType.GetFields(lFlags))
			{
				object lValue = lField.GetValue(zOwner);
				if (lValue == null)
				{
					continue;
				}

				Type lValueType = lValue.GetType();
				if (lValue is SafeEvent)
				{
					((SafeEvent)lValue).RemoveAllListeners();
				}
				else if (lValueType.IsGenericType && lValueType.GetGenericTypeDefinition() == typeof(SafeEvent<>))
				{
					lValueType.GetMethod("RemoveAllListeners").Invoke(lValue, null);
				}
			}
		}
	}
}
