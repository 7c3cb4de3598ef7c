using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine;

namespace Game.UI.Builder
{
	/// <summary>
	/// Builds a panel from its layout JSON: { "children": [ { "name", "type", "x", "y", "width",
	/// "height", "children": [...] }, ... ] }. Each child becomes a RectTransform object under its
	/// parent, placed at (x, y) with that size, and is built in turn by the builder of its type
	/// (the container builder for a type without one).
	/// </summary>
	public class ComponentBuilder
	{
		public static Dictionary<string, ComponentBuilder> typeBuilderDict = new Dictionary<string, ComponentBuilder>
		{
			{ "Container", new ComponentBuilder() },
		};

		/// <summary>
		/// isRoot: go is the panel's own object, already placed by its prefab, so only its children
		/// are built.
		/// </summary>
		public virtual void Build(GameObject go, JsonData jd, bool isRoot)
		{
			if (!isRoot)
			{
				RectTransform rt = go.GetComponent<RectTransform>();
				rt.anchoredPosition = new Vector2(GetFloat(jd, "x"), GetFloat(jd, "y"));
				rt.sizeDelta = new Vector2(GetFloat(jd, "width"), GetFloat(jd, "height"));
			}
			if (!((IDictionary)jd).Contains("children"))
			{
				return;
			}
			JsonData children = jd["children"];
			for (int i = 0; i < children.Count; i++)
			{
				JsonData child = children[i];
				GameObject childGo = new GameObject(((IDictionary)child).Contains("name") ? (string)child["name"] : "child" + i);
				childGo.AddComponent<RectTransform>();
				childGo.transform.SetParent(go.transform, false);
				ComponentBuilder builder;
				if (!((IDictionary)child).Contains("type") || !typeBuilderDict.TryGetValue((string)child["type"], out builder))
				{
					builder = typeBuilderDict["Container"];
				}
				builder.Build(childGo, child, false);
			}
		}

		private static float GetFloat(JsonData jd, string key)
		{
			return ((IDictionary)jd).Contains(key) ? float.Parse(jd[key].ToString(), CultureInfo.InvariantCulture) : 0f;
		}
	}
}
