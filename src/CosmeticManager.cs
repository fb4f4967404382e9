/*
 * Loads every CosmeticItem asset from the Resources folder named by typeOfCosmetic and sorts them
 * by MenuOrder. It then raises the static OnLoadedCosmetics event with that type, counts the owned
 * items into PlayerPrefs and raises OnCountedCosmetics. Index is shared state that CosmeticsUI
 * moves through the sorted array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.Rendering;
using UnityEngine.Animations;


public class CosmeticManager : MonoBehaviour
{
    public CosmeticItem[] cosmetics;
    [SerializeField] public string typeOfCosmetic;
    public delegate void LoadedCosmetics(string type);
    public static event LoadedCosmetics OnLoadedCosmetics;
    public delegate void CountedCosmetics(string type);
    public static event CountedCosmetics OnCountedCosmetics;
    public int Index = 0;
    public CosmeticItem[] Cosmetics
    {
        get
        {
            return cosmetics;
        }
    }
    void Start()
    {
        LoadSkinsFromFolder();
    }

    public void LoadSkinsFromFolder()
    {
        cosmetics = Resources.LoadAll(typeOfCosmetic, typeof(CosmeticItem)).Cast<CosmeticItem>().ToArray();
        List<CosmeticItem> cosmeticsInOrder = new List<CosmeticItem>();
        // Pass i collects the items whose MenuOrder equals i, so orders 2, 0, 1 come out as 0, 1,
        // 2. An item whose order lies outside 0 to Length-1 is left out, and items with equal
        // orders are all kept.
        for (int i = 0; i < cosmetics.Length; i++)
        {
            for (int j = 0; j < cosmetics.Length; j++)
            {
                
                if (cosmetics[j].MenuOrder == i)
                {
                    
                    cosmeticsInOrder.Add(cosmetics[j]);

                }
            }
            // The finishing step runs inside the loop, so with no assets loaded nothing is
            // replaced and neither event fires.
            if (i == cosmetics.Length - 1)
            {
                cosmetics = cosmeticsInOrder.ToArray();
                    OnLoadedCosmetics?.Invoke(typeOfCosmetic);
                CalculateOwnedCosmetics();
            }
        }
    }
    
    public void CalculateOwnedCosmetics()
    {
        int Count = 0;
        for (int i = 0; i < cosmetics.Length; i++)
        {
            // An item counts as owned when 1 is stored under the type name followed by
            // AnimationName, which is the same key CosmeticsUI writes on purchase.
            if (PlayerPrefs.GetInt(typeOfCosmetic + cosmetics[i].AnimationName, 0) == 1)
            {
                Count += 1;
            }
            if (i == cosmetics.Length - 1)
            {
                PlayerPrefs.SetInt("totalPurchased" + typeOfCosmetic, Count);
                    OnCountedCosmetics?.Invoke(typeOfCosmetic);
            }
        }
    }
}
