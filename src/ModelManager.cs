/*
 * Every getter except GetProductList goes through GetTable. GetTable parses a table's JSON on its
 * first request and caches the result by name, so later calls return the same object, and a change
 * one caller makes is seen by all the others. GetProductList parses again on each call.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's config tables, JSON files under Resources/Config, each read once.
/// </summary>
public class ModelManager : Singleton<ModelManager>
{
    private readonly Dictionary<string, object> tables = new Dictionary<string, object>();

    public List<GuideModel> GetGuideModels()
    {
        return GetTable<List<GuideModel>>("Guide");
    }

    public List<MenuModel> GetMenuModels()
    {
        return GetTable<List<MenuModel>>("Menu");
    }

    /// <summary>
    /// A fresh copy each call, since the player's business list is built from it.
    /// </summary>
    public List<UserProductModel> GetProductList()
    {
        return JsonMapper.ToObject<List<UserProductModel>>(Read("Product"));
    }

    public List<ManagerTableModel> GetManagerModelList()
    {
        return GetTable<List<ManagerTableModel>>("Manager");
    }

    public List<PropModel> GetPropModelList()
    {
        return GetTable<List<PropModel>>("Prop");
    }

    public List<DiamodModel> GetDiamodModelList()
    {
        return GetTable<List<DiamodModel>>("Diamond");
    }

    public List<UpgradeModel> GetUpgradeList()
    {
        return GetTable<List<UpgradeModel>>("Upgrade");
    }

    public List<UpgradeAngelModel> GetUpgradeAngelList()
    {
        return GetTable<List<UpgradeAngelModel>>("UpgradeAngel");
    }

    public List<FreeBonusModel> GetFreeBonusList()
    {
        return GetTable<List<FreeBonusModel>>("FreeBonus");
    }

    public List<SlotsModel> GetFreeSlotsList()
    {
        return GetTable<List<SlotsModel>>("FreeSlots");
    }

    public List<SlotsModel> GetGoldSlotsList()
    {
        return GetTable<List<SlotsModel>>("GoldSlots");
    }

    public List<DecorationModel> GetDecorationList()
    {
        return GetTable<List<DecorationModel>>("Decoration");
    }

    /// <summary>
    /// Description templates by key, filled with string.Format.
    /// </summary>
    public Dictionary<string, string> GetDescriptionDic()
    {
        return GetTable<Dictionary<string, string>>("Description");
    }

    private T GetTable<T>(string name)
    {
        object table;
        if (!tables.TryGetValue(name, out table))
        {
            // The cache key is only the name, so asking for one name with two different types
            // makes the cast below throw InvalidCastException. If the resource is missing, Read
            // throws before anything is cached, so a later call tries again.
            table = JsonMapper.ToObject<T>(Read(name));
            tables[name] = table;
        }
        return (T)table;
    }

    private static string Read(string name)
    {
        // Resources paths are relative to a Resources folder and take no file extension.
        return Resources.Load<TextAsset>("Config/" + name).text;
    }
}
