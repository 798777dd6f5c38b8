// Stand-in for NGUI's UIAtlas and its sprite entries: the names and pixel sizes of the atlas's sprites, no texture.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UISpriteData
{
	public string name = "";
	public int width, height;
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public List<UISpriteData> spriteList { get => mSprites; set => mSprites = value ?? new List<UISpriteData>(); }
	public UISpriteData GetSprite(string name) => string.IsNullOrEmpty(name) ? null : mSprites.Find(s => s.name == name);
}
