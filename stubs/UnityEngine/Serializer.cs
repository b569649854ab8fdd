// Stand-in for the engine's serializer: Instantiate's copy of serialized fields and the defaults of new components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Serializer
	{
		private static Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		//--------------------------------------------------
		// Instantiate
		//--------------------------------------------------
		internal static Object Instantiate(Object zOriginal)
		{
			if (zOriginal is GameObject || zOriginal is Component)
			{
				Dictionary<Object, Object> map = new Dictionary<Object, Object>();
				List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
				GameObject root = zOriginal is GameObject ? (GameObject)zOriginal : ((Component)zOriginal).gameObject;
				GameObject clone = CloneObject(root, null, map, behaviours);
				clone.name = root.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Key is Component && !(pair.Key is Transform))
					{
						CopyFields(pair.Key, pair.Value, map, 0);
					}
				}
				EngineLoop.s_Behaviours.AddRange(behaviours);
				if (!EngineLoop.Building && clone.activeInHierarchy)
				{
					EngineLoop.ActivationChanged(clone, false);
				}
				return map[zOriginal];
			}
			// A null original throws a NullReferenceException here on GetType, where Unity throws
			// an ArgumentException.
			Object copy = (Object)New(zOriginal.GetType());
			copy.name = zOriginal.name + "(Clone)";
			CopyFields(zOriginal, copy, new Dictionary<Object, Object>(), 0);
			return copy;
		}

		// Each component a new instance of its type (its field initialisers run); fields copied afterwards.
		private static GameObject CloneObject(GameObject zOriginal, Transform zParent, Dictionary<Object, Object> zMap, List<MonoBehaviour> zBehaviours)
		{
			GameObject clone = new GameObject(zOriginal.name);
			clone.m_ActiveSelf = zOriginal.m_ActiveSelf;
			clone.transform.CopyLocal(zOriginal.transform);
			if (zParent != null)
			{
				clone.transform.m_Parent = zParent;
				zParent.m_Children.Add(clone.transform);
			}
			zMap[zOriginal] = clone;
			zMap[zOriginal.transform] = clone.transform;
			foreach (Component component in zOriginal.m_Components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.m_GameObject = clone;
				clone.m_Components.Add(copy);
				zMap[component] = copy;
				if (copy is MonoBehaviour)
				{
					zBehaviours.Add((MonoBehaviour)copy);
				}
			}
			foreach (Transform child in zOriginal.transform.m_Children)
			{
				CloneObject(child.m_GameObject, clone.transform, zMap, zBehaviours);
			}
			return clone;
		}

		private static void CopyFields(object zFrom, object zTo, Dictionary<Object, Object> zMap, int zDepth)
		{
			foreach (FieldInfo field in Fields(zFrom.GetType()))
			{
				field.SetValue(zTo, CopyValue(field.GetValue(zFrom), zMap, zDepth));
			}
		}

		// References into the copied tree point at the copies; arrays and lists element-wise; plain classes deep
		// (seven levels, as the engine's serializer goes).
		private static object CopyValue(object zValue, Dictionary<Object, Object> zMap, int zDepth)
		{
			// A null value stays null in the copy. Unity's serializer gives a copied null string,
			// array, list or serializable class an empty or new value instead.
			if (zValue == null)
			{
				return null;
			}
			Object unityObject = zValue as Object;
			if ((object)unityObject != null)
			{
				Object copy;
				return zMap.TryGetValue(unityObject, out copy) ? copy : unityObject;
			}
			Type type = zValue.GetType();
			if (type.IsPrimitive || type.IsEnum || zValue is string || (type.IsValueType && type.Assembly == typeof(Object).Assembly))
			{
				return zValue;
			}
			if (type.IsArray)
			{
				Array array = (Array)zValue;
				Array arrayCopy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; ++i)
				{
					arrayCopy.SetValue(CopyValue(array.GetValue(i), zMap, zDepth), i);
				}
				return arrayCopy;
			}
			if (IsList(type))
			{
				IList listCopy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)zValue)
				{
					listCopy.Add(CopyValue(item, zMap, zDepth));
				}
				return listCopy;
			}
			if (zDepth >= 7)
			{
				return null;
			}
			object plainCopy = New(type);
			CopyFields(zValue, plainCopy, zMap, zDepth + 1);
			return plainCopy;
		}

		//--------------------------------------------------
		// A new component's serialized fields as the serializer leaves them: no null string, array,
		// list or plain serializable class (nested ones too, seven levels deep as the engine does).
		//--------------------------------------------------
		internal static void FillDefaults(object zTarget, int zDepth)
		{
			foreach (FieldInfo field in Fields(zTarget.GetType()))
			{
				Type type = field.FieldType;
				if (typeof(Object).IsAssignableFrom(type) || type.IsValueType)
				{
					continue;
				}
				object value = field.GetValue(zTarget);
				if (value == null)
				{
					if (type == typeof(string))
					{
						value = "";
					}
					else if (type.IsArray)
					{
						value = Array.CreateInstance(type.GetElementType(), 0);
					}
					else if (IsList(type))
					{
						value = Activator.CreateInstance(type);
					}
					else if (zDepth < 7)
					{
						value = New(type);
					}
					field.SetValue(zTarget, value);
				}
				if (value != null && IsPlain(type) && zDepth < 7)
				{
					FillDefaults(value, zDepth + 1);
				}
			}
		}

		//--------------------------------------------------
		// Serialized fields: public or [SerializeField], not static, readonly or [NonSerialized],
		// of a type the serializer keeps.
		//--------------------------------------------------
		private static FieldInfo[] Fields(Type zType)
		{
			FieldInfo[] fields;
			if (s_Fields.TryGetValue(zType, out fields))
			{
				return fields;
			}
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = zType; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false) && IsSerializable(field.FieldType))
					{
						list.Add(field);
					}
				}
			}
			fields = list.ToArray();
			s_Fields[zType] = fields;
			return fields;
		}

		private static bool IsSerializable(Type zType)
		{
			if (zType.IsArray)
			{
				return zType.GetArrayRank() == 1 && IsElement(zType.GetElementType());
			}
			if (IsList(zType))
			{
				return IsElement(zType.GetGenericArguments()[0]);
			}
			return zType.IsPrimitive || zType.IsEnum || zType == typeof(string) || typeof(Object).IsAssignableFrom(zType) || IsPlain(zType);
		}

		private static bool IsElement(Type zType)
		{
			return !zType.IsArray && !IsList(zType) && IsSerializable(zType);
		}

		private static bool IsList(Type zType)
		{
			return zType.IsGenericType && zType.GetGenericTypeDefinition() == typeof(List<>);
		}

		// A [Serializable] class or struct of the game or of the stand-ins (Vector3, Color, AnimationCurve...).
		private static bool IsPlain(Type zType)
		{
			return !zType.IsGenericType && !zType.IsAbstract && !zType.IsPrimitive && zType.Assembly != typeof(object).Assembly
				&& zType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(zType);
		}

		// The type's parameterless constructor (field initialisers run), else an uninitialised instance.
		private static object New(Type zType)
		{
			ConstructorInfo constructor = zType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(zType);
		}
	}
}
