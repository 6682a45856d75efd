/*
 * An asset created from the editor menu that holds a list of cat entries and one shared gain time;
 * each entry groups level, name, visuals, income, price and colour.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Cats", menuName = "猫窝数据")]
public class CatsData: ScriptableObject
{
    [Header("猫窝")]
    public List<OneCatData> cats;
    [Header("固定时间")]
    public int cat_gainTime=10;
}
[System.Serializable]
public class OneCatData
{
    public int cat_level;
    public string cat_name;
    public Sprite cat_sprite;
    public GameObject cat_animObject;
    public double cat_gainMoney;
    public double cat_price;
    public Color cat_color;
    public Sprite cat_icon;
}
