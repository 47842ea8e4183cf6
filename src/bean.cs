/*
 * Serializable data shapes: a spawnable prefab with its rarity, an object's name with vec3
 * position and rotation, and an image URL paired with a link URL.
 */
using System;

[Serializable]
public class Item
{
    public UnityEngine.GameObject SpawnItem;
    public Common.enumRarity SpawningFrequency;
}

[Serializable]
public class SerilizeClassPositon
{
    public string objectName;
    public vec3 postion;
    public vec3 roation;
}
[Serializable]
public class UrlInfo
{
    public string ImageUrl;
    public string LinkUrl;
}
