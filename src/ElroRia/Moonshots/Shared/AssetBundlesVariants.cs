/*
 * Serialized list of active bundle variant names. AssetBundlesSystem hands the lowercased array to
 * AssetBundleManager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	public class AssetBundlesVariants : ScriptableObject
	{
		[SerializeField]
		protected List<string> ActiveVariantsList = new List<string>();
		
		public void AddNewActiveVariant(string variant)
		{
			Debug.Log(string.Format("[ASSET_BUNDLE] Adding new active variant: {0}", variant));
			// The check is case-sensitive, so "HD" and "hd" can both be stored, even though
			// GetActiveVariantArray lowercases both.
			if (!ActiveVariantsList.Contains(variant))
			{
				ActiveVariantsList.Add(variant);
			}
		}

		public string[] GetActiveVariantArray()
		{
			return ActiveVariantsList.ConvertAll(result => result.ToLower()).ToArray();
		}

		public void ReplaceActiveVariant(string oldVariant, string newVariant)
		{
			Debug.Log(string.Format("[ASSET_BUNDLE] Replacing Old Variant: {0} with New Variant: {1}", oldVariant, newVariant));
			bool foundVariant = false;
			// Replaces every exact match. If there is none, newVariant is appended unless it is
			// already present.
			for (int i = 0; i < ActiveVariantsList.Count; i++)
			{
				if (ActiveVariantsList[i] == oldVariant)
				{
					ActiveVariantsList[i] = newVariant;
					foundVariant = true;
				}
			}

			if (!foundVariant)
			{
				AddNewActiveVariant(newVariant);
			}
		}
    }
}
